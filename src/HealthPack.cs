public static class HealthPack {
    public const int Amount = 25;
}
