namespace Main.CoreModule
{
    /// <summary>
    /// The kind of a placed entity, as saved maps store it (EntityRepresentation.ID); new kinds go at the end.
    /// </summary>
    public enum EntityID
    {
        Runway,
        RunwayHalf,
        RunwayCenterHole,
        RunwayNarrowCenter,
        RunwayNarrowSide,
        CollectableMold,
        CollectableMoldsRotator,
        MoldsTrack,
        CollectableIceCreamCone,
        CollectableFrozenYogurt,
        PowerUpDispenser,
        JuiceDispenser,
        IceCreamDispenser,
        FrozenYogurtDispenser,
        SauceDispenser,
        ToppingDispenser,
        Freezer,
        FreezerHalf,
        FreezerWhole,
        LargeFreezer,
        FruitsKitchen,
        OrnamentInserter,
        TextureBombSpawner,
        DippingPoolHalf,
        TriggerButton,
        PowerUpPlatformTriggerReceiver,
        MoldsPlatformTriggerReceiver,
        LeverEmitter,
        PerpendicularRunwayLeverReceiver,
        ObstacleSpike,
        SpikesGate,
        SpikesRotator,
        SpikesSlider,
        Flamethrower,
        Finish,
    }
}
