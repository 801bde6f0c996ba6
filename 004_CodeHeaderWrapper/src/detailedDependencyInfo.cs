/// <summary>
/// Public fields with no behaviour: a type code, four small numbers and a flag.
/// </summary>
public class detailedDependencyInfo
{
    public ushort _type;

    public byte _maj;

    public byte _min;

    public byte _bld;

    public sbyte _rev;

    public bool _release;
}
