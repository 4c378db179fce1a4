public enum ResourceType
{

}
