using System;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Summary description for Property.
    /// </summary>
    public class Property : IDisposable
    {

        /// <summary>
        /// Each field may be null; a null handler means no handler, and the value itself may be
        /// null.
        /// </summary>
        private object propValue = null;
        private EventHandler changeEvent = null;
        private KeyEventHandler keyEvent = null;
        private bool disposed = false;

        /// <summary>
        /// Constructor with no event handler.
        /// </summary>
        /// <param name="aPropValue">The property vlaue to use.</param>
        public Property( object aPropValue )
        {
            propValue = aPropValue;

            changeEvent = null;
            KeyEvent = null;
        }

        /// <summary>
        /// Constructor to initialize property value and event handler.
        /// </summary>
        /// <param name="aPropValue"></param>
        /// <param name="aChangeEvent">Event raised when changed.</param>
        public Property( object aPropValue, EventHandler aChangeEvent )
        {
            propValue = aPropValue;
            changeEvent = aChangeEvent;
            KeyEvent = null;
        }


        /// <summary>
        /// Constructor to initialize property value and both event handlers.
        /// </summary>
        /// <param name="aPropValue"></param>
        /// <param name="changeevent"></param>
        /// <param name="keyevent"></param>
        public Property( object aPropValue, EventHandler changeevent, KeyEventHandler keyevent )
        {
            propValue = aPropValue;
            keyEvent = keyevent;
            changeEvent = changeevent;
        }


        /// <summary>
        /// The value of the property.
        /// </summary>
        public object PropValue
        {
            get{ return propValue; }
            // Setting the value does not invoke ChangeEvent; the handler is only stored here for
            // whoever edits the setting.
            set{ propValue = value; }
        }

        /// <summary>
        /// The event raised when property value changes.
        /// </summary>
        public EventHandler ChangeEvent
        {
            get { return changeEvent; }
            set { changeEvent = value; }
        }

        /// <summary>
        /// Handler for key presses while this setting is edited; null when none was given.
        /// </summary>
        public KeyEventHandler KeyEvent
        {
            get { return keyEvent; }
            set { keyEvent = value; }
        }


        #region IDisposable Support

        // Implement IDisposable.
        public void Dispose()
        {
            // Only the first call clears the value and handlers; later calls leave the object as
            // it is.
            Dispose(true);
        }


        //
        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer and you should not reference 
        // other objects. Only unmanaged resources can be disposed.
        // 
        private void Dispose( bool disposing )
        {
            // Check to see if Dispose has already been called.
            if( !disposed )
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if( disposing )
                {
                    // Dispose managed resources.
                    DisposeVirtual();
                }
            }

            // Set on both the explicit and the finalizer path, so any later Dispose call clears
            // nothing again.
            disposed = true;
        }


        /// <summary>
        /// Allow derived classes to release resources.
        /// </summary>
        protected void DisposeVirtual()
        {
            // Reached only when disposing is true. No member checks the disposed flag, so
            // afterwards PropValue reads null and every property can still be set.
            propValue = null;
            changeEvent = null;
            keyEvent = null;
        }


        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method 
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~Property()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose( false );
        }



        #endregion
    }
}
