/*
 * Names two JSON configuration kinds: project info and build parameters.
 */
namespace AMConfigsParser
{
    public enum TypeJson
    {
        ProjectInfo,
        BuildParams
    }
}
