/// <summary>
/// Lazily builds one shared T on the first read of Instance; setting it to null makes the next read
/// build a fresh one.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null) //처음 쓸 때 생성
            {
                instance = new T();
            }
            return instance;
        }
        set { instance = value; }
    }
}
