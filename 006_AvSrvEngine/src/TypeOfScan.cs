/*
 * Scan kinds passed with scan requests; Unknown is -1, so a default value is Quick.
 */
namespace AvSrvEngine
{
    public enum TypeOfScan
    {
        Unknown = -1,
        Quick = 0,
        Full = 1,
        Custom = 2,
        SingleFile = 3
    }
}
