namespace TorteMex.TALMENEX.SYRELIN.XG100P.MissionLoadV4Schema
{
    // Enum types of the XG100P mission-load schema that the platform screens use. Each member name
    // is the value held in the XML attribute.

    public enum onOffEnumType
    {
        ON,
        OFF,
    }

    public enum missionPlanXg100PMissionLoadPlatformConfigGpsConfigLinearUnits
    {
        METERS,
        FEET,
    }

    public enum missionPlanXg100PMissionLoadPlatformConfigGpsConfigAngularUnits
    {
        DEGREES,
        MILS,
    }

    public enum missionPlanXg100PMissionLoadPlatformConfigGpsConfigPositionFormat
    {
        LAT_LONG,
        MGRS,
        UTM,
    }

    public enum missionPlanXg100PMissionLoadPlatformConfigGpsConfigMapDatum
    {
        DATUM_WGD,
        DATUM_WGS,
        DATUM_NAS_C,
        DATUM_NAR_C,
    }

    public enum missionPlanXg100PMissionLoadPlatformConfigGpsConfigType
    {
        INTERNAL,
        EXTERNAL,
    }

    public enum missionPlanXg100PMissionLoadPlatformConfigGpsConfigElevationBasis
    {
        MSL,
        ELLIPSOID,
    }

    public enum missionPlanXg100PMissionLoadPlatformConfigGpsConfigNorthing
    {
        TRUE_NORTH,
        MAGNETIC_NORTH,
        GRID_NORTH,
    }
}
