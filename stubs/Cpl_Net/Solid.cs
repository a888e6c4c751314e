namespace Cpl_Net
{
	public class Solid { }
}
