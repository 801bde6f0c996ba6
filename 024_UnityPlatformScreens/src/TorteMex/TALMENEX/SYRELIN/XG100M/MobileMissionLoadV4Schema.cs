namespace TorteMex.TALMENEX.SYRELIN.XG100M.MobileMissionLoadV4Schema
{
    // Enum type of the XG100M (mobile) mission-load schema that the GPS screen uses. Each member
    // name is the value held in the XML attribute.

    public enum missionPlanMissionLoadXG100MPlatformConfigGpsConfigType
    {
        INTERNAL,
        EXTERNAL,
    }
}
