namespace DrawTools
{
    partial class ControlloFont
    {


    }
}
