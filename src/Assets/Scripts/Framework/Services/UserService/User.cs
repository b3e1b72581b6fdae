namespace Assets.Scripts.Framework.Services.UserService
{
    public interface User
    {
        string GetUserID();
        string GetIDFA();
    }
}
