/// <summary>
/// Scene-wide singleton that points to the UI controller.
/// </summary>
public class csStatic : Singleton_Mono<csStatic>
{
	public csUIControl ui;
}
