/// <summary>
/// A service Facade creates and then initializes in order.
/// </summary>
public interface IService
{
    void Initialize();
}
