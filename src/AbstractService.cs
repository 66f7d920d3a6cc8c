/// <summary>
/// Base for the plain, non-component services, giving them an empty, overridable Initialize.
/// </summary>
public abstract class AbstractService : IService
{
    protected AbstractService()
    {
        
    }
    
    public virtual void Initialize()
    {
        
    }
}
