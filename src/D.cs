public class D
{
	public const int IS_INITILIZING = 1;
}
