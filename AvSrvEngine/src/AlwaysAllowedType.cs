/*
 * Kinds of always-allowed entry, numbered explicitly from zero.
 */
namespace AvSrvEngine
{
    public enum AlwaysAllowedType
    {
        File = 0,
        Folder = 1,
        Path = 2
    }
}
