// Stand-in for Boomlagoon JSON's JSONValueType (small working replacement written from the game's calls), with the project's Long and Ulong kinds.
namespace Boomlagoon.JSON
{
    public enum JSONValueType
    {
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null,
        Long,
        Ulong
    }
}
