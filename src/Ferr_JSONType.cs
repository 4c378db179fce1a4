/// <summary>
/// Tags the kind of a JSON value: string, number, object, array or bool.
/// </summary>
public enum Ferr_JSONType
{
    String,
    Number,
    Object,
    Array,
    Bool
}
