namespace DrawTools
{
	/// <summary>
	/// Summary description for Solid.
	/// </summary>
	public class Solid : BrushExt
	{
		/// <summary>
		/// Adds no settings of its own; a solid fill has nothing extra to save or copy.
		/// </summary>
		public Solid(){}
	}
}
