/// <summary>
/// One plain T, made on first use.
/// </summary>
public class SingletonTample<T> where T : class, new()
{
	static T m_instance;

	public static T GetI
	{
		get
		{
			if (m_instance == null)
				m_instance = new T();
			return m_instance;
		}
	}
}
