public enum Warning {
    LOW_FUEL, JETPACK_UNAVAILABLE, GAS_CLOUD
}
