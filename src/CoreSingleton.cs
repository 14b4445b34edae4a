/// <summary>
/// Shared instance of T, created on first use of Instance.
/// </summary>
public class CoreSingleton<T> where T : class, new()
{
    private static T s_Instance;

    public static T Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new T();
            }
            return s_Instance;
        }
    }
}
