/*
 * Scan kinds passed with scan requests; None is -1, so a default value is Quick.
 */
namespace AvSrvEngine
{
    public enum TypeOfScan
    {
        None = -1,
        Quick = 0,
        Full = 1,
        Custom = 2,
        SingleFile = 3,
        Memory = 4
    }
}
