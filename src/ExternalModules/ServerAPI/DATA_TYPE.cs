/*
 * Declares DATA_TYPE with three values: INT 0, FLOAT 1, STRING 2.
 */
namespace ExternalModules.ServerAPI
{
    public enum DATA_TYPE
    {
        INT,
        FLOAT,
        STRING
    }
}
