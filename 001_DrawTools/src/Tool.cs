namespace DrawTools {
/// <summary>
/// Base for every mouse tool. Each mouse handler does nothing unless a tool overrides it.
/// </summary>
public abstract class Tool
{
}
}
