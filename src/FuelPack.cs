public static class FuelPack {
    public const int Amount = 25;
}
