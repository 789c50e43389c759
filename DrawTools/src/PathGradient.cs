namespace DrawTools
{
	/// <summary>
	/// Summary description for PathGradient.
	/// </summary>
	public class PathGradient : BrushExt
	{
		/// <summary>
		/// Only the brush kind: it has no settings of its own to save or copy.
		/// </summary>
		public PathGradient(){}
	}
}
