/*
 * Base type for each brush kind. It holds an optional GDI+ Brush and the dialog form that edits
 * it. Persistence, copying and disposal are virtual no-ops here, and each subclass overrides the
 * ones it needs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DrawTools
{
	/// <remarks>
	/// Summary description for Brush.
	/// </remarks>
    public class BrushExt : IDisposable
    {
        /// <summary>
        /// The GDI+ brush built from this object's settings. It stays null until something assigns
        /// it.
        /// </summary>
        private Brush FSelfBrush = null;
        private Form FBrushForm = null;

        public Brush SelfBrush 
		{
			get 
			{
				return FSelfBrush; 
			}
			set 
			{
				FSelfBrush = value; 
			}
		}

        public Form BrushForm 
		{
			get 
			{
				return FBrushForm; 
			}
			set 
			{
				FBrushForm = value; 
			}
		}

        #region Public Method

        public virtual void LoadFromStream(SerializationInfo info, int orderNumber, string objectName, ArrayList errorList) 
		{
		}

		public virtual void SaveToStream(SerializationInfo info, int orderNumber, string objectName) 
		{
		}

		/// <summary>
		/// Does nothing at this level. Subclasses cast the argument to their own type and copy its
		/// settings into this instance.
		/// </summary>
		public virtual void Assign(BrushExt brush)
		{
		}

        public virtual void Dispose() 
		{
		}

        #endregion Public Method
    }
}
