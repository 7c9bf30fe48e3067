/// <summary>
/// The one instance of T, made on first use. It is stored before OnInitialize runs, so OnInitialize
/// may read Singleton again.
/// </summary>
public class KJSingleton<T> where T : KJSingleton<T>, new()
{
    private static T _Singleton;

    public static T Singleton
    {
        get
        {
            if (_Singleton == null)
            {
                _Singleton = new T();
                _Singleton.OnInitialize();
            }
            return _Singleton;
        }
    }

    protected virtual void OnInitialize()
    {
    }
}
