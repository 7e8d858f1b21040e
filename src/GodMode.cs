public static class GodMode {
    // On, the damage routed through PlayerObject is skipped.
    public static bool GodModeEnabled = false;
}
