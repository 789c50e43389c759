/*
 * Carries a mouse event aimed at a GraphicsList. The constructor fixes the position and the
 * sending list. AddMouseEventArgs then copies the button, click count and wheel delta from a
 * Windows Forms MouseEventArgs; until it is called, Button, Clicks and Delta keep their default
 * values.
 */
namespace DrawTools
{
    /// <summary>
    /// Summary description for DrawMouseEventArgs.
    /// </summary>
    public class DrawMouseEventArgs
    {
        private GraphicsList drawObject;
        private System.Windows.Forms.MouseButtons button;
        private int clicks;
        private float delta;
        private float x, y;

        public System.Windows.Forms.MouseButtons Button
        {
            get { return this.button; }
        }

        public int Clicks
        {
            get { return this.clicks; }
        }

        public float Delta
        {
            get
            {
                return this.delta;
            }
        }

        public float X
        {
            get
            {
                return this.x;
            }
        }
   
        public float Y
        {
            get
            {
                return this.y;
            }
        }

        public DrawMouseEventArgs()
        { }

        public DrawMouseEventArgs(float x, float y, GraphicsList sender)
        {
            this.drawObject = sender;
            this.x = x;
            this.y = y;
        }

        public void AddMouseEventArgs(System.Windows.Forms.MouseEventArgs sender)
        {
            this.button = sender.Button;
            this.clicks = sender.Clicks;
            // MouseEventArgs.Delta is an int, so it is widened to float here.
            this.delta = sender.Delta;
        }
    }
}
