namespace Assets.Scripts.Framework.Services
{
    /// <summary>
    /// Lifecycle of a service: Awake prepares it, Start runs once it is ready, Destroy releases it.
    /// </summary>
    public interface Provider
    {
        void Awake();
        void Start();
        void Destroy();
    }
}
