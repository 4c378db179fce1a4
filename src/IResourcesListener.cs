/// <summary>
/// Contract for listeners that register, refresh and animate for one resource type.
/// </summary>
public interface IResourcesListener
{
    void RemoveResourceListener();

    void AddResourceListener();

    void UpdateResources();

    void AnimateListener();

    ResourceType GetResourceType();
}
