/*
 * Keeps one instance of each brush kind for a drawing object, plus a selection that decides which
 * one is active. The selection is a Property, created on first read with Solid as the default and
 * wired to ChangeObjectBrush, which a combo box drives. ChangeBrushProperties opens the editing
 * dialog for the selected kind. Save, load and Assign walk all five brushes and then the
 * selection, so inactive brushes keep their settings too. SetDrawArea must be called before the
 * combo box or dialogs are used, since both redraw through MainDrawArea.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Globalization;

namespace DrawTools
{
	/// <summary>
	/// Summary description for Brush.
	/// </summary>
	public class BrushesExt: IDisposable
	{
		/// <summary>
		/// The selection used when ObjectBrush is first created.
		/// </summary>
		private BrushType DefaultBrush = BrushType.Solid;
        
		protected DrawArea FMainDrawArea;

        /// <summary>
        /// Stays null until the ObjectBrush getter is first read.
        /// </summary>
        private Property FObjectBrush = null;
		private Hatch FObjectHatchBrush = new Hatch();
		private Solid FObjectSolidBrush = new Solid();
		private LinearGradient FObjectLinearGradientBrush = new LinearGradient();
		private PathGradient FObjectPathGradientBrush = new PathGradient();
		private Texture FObjectTextureBrush = new Texture();

		public BrushesExt()
		{
		}

		public DrawArea MainDrawArea
		{
			get 
			{
				return FMainDrawArea;
			}
		}

        #region Public Property

        public Hatch ObjectHatchBrush
        {
            get
            {
                return FObjectHatchBrush;
            }
            set
            {
                FObjectHatchBrush = value;
            }
        }

        public Solid ObjectSolidBrush
        {
            get
            {
                return FObjectSolidBrush;
            }
            set
            {
                FObjectSolidBrush = value;
            }
        }

        public LinearGradient ObjectLinearGradientBrush
        {
            get
            {
                return FObjectLinearGradientBrush;
            }
            set
            {
                FObjectLinearGradientBrush = value;
            }
        }

        public PathGradient ObjectPathGradientBrush
        {
            get
            {
                return FObjectPathGradientBrush;
            }
            set
            {
                FObjectPathGradientBrush = value;
            }
        }

        public Texture ObjectTextureBrush
        {
            get
            {
                return FObjectTextureBrush;
            }
            set
            {
                FObjectTextureBrush = value;
            }
        }

        public BrushExt ActiveBrush 
		{
			get  
			{
				return GetBrushByActiveObjectBrush();
			}
		}

        /// <summary>
        /// The first read builds the Property with DefaultBrush and ChangeObjectBrush as its change
        /// handler, and later reads return that same instance. Setting this to null makes the next
        /// read build a fresh Solid selection.
        /// </summary>
        public Property ObjectBrush {
			get 
			{
				if(FObjectBrush != null)
					return FObjectBrush;
				EventHandler BrushChange = new EventHandler(ChangeObjectBrush);
                FObjectBrush = new Property(DefaultBrush, BrushChange);
				return FObjectBrush;
            }
			set 
			{
				FObjectBrush = value;
			}
		}

        #endregion Public Property


		/// <summary>
		/// Maps the stored selection to the matching kept instance. Any value not listed here
		/// returns the solid brush.
		/// </summary>
		private BrushExt GetBrushByActiveObjectBrush() 
		{
			switch((BrushType)ObjectBrush.PropValue)
			{
				case BrushType.Hatch:
					return ObjectHatchBrush;

				case BrushType.LinearGradient:
					return ObjectLinearGradientBrush;

				case BrushType.Solid:
					return ObjectSolidBrush;

				case BrushType.Texture:
					return ObjectTextureBrush;

				default:
					return ObjectSolidBrush;
			}
		}

		public void SetDrawArea(DrawArea drawArea) 
		{
			FMainDrawArea = drawArea;
		}

		/// <summary>
		/// Each brush reads its own keys first. The selection is read last, and if its key is
		/// missing or has the wrong type, the error is logged and the current selection stays.
		/// </summary>
		public void LoadFromStream(SerializationInfo info, int orderNumber, string objectName, ArrayList errorList) 
		{
			ObjectLinearGradientBrush.LoadFromStream(info, orderNumber, objectName, errorList);
			ObjectHatchBrush.LoadFromStream(info, orderNumber, objectName, errorList);
			ObjectSolidBrush.LoadFromStream(info, orderNumber, objectName, errorList);
			ObjectTextureBrush.LoadFromStream(info, orderNumber, objectName, errorList);
			ObjectPathGradientBrush.LoadFromStream(info, orderNumber, objectName, errorList);
			try {
				// Example key: objectName "Fill" with orderNumber 3 gives "ObjectBrushFill3".
				// Invariant culture keeps the digits the same on every locale, so keys written on
				// one machine match on another.
				ObjectBrush.PropValue = (BrushType)info.GetValue("ObjectBrush" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(BrushType));
			} catch {
				DrawObject.AddToErrorLog(errorList, "ObjectBrush" + objectName);		
			}						
		}

		/// <summary>
		/// Uses the same key pattern as LoadFromStream, so several objects in one stream are told
		/// apart by objectName and orderNumber.
		/// </summary>
		public void SaveToStream(SerializationInfo info, int orderNumber, string objectName) 
		{
			ObjectLinearGradientBrush.SaveToStream(info, orderNumber, objectName);
			ObjectHatchBrush.SaveToStream(info, orderNumber, objectName);
			ObjectSolidBrush.SaveToStream(info, orderNumber, objectName);
			ObjectTextureBrush.SaveToStream(info, orderNumber, objectName);
			ObjectPathGradientBrush.SaveToStream(info, orderNumber, objectName);
			info.AddValue("ObjectBrush" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), ObjectBrush.PropValue, typeof(BrushType));
		}

		/// <summary>
		/// Copies values into the existing instances instead of replacing them, so references to
		/// these brushes held elsewhere stay attached to this object.
		/// </summary>
		public void Assign(BrushesExt brushes)
		{
			ObjectLinearGradientBrush.Assign(brushes.ObjectLinearGradientBrush);
			ObjectPathGradientBrush.Assign(brushes.ObjectPathGradientBrush);
			ObjectSolidBrush.Assign(brushes.ObjectSolidBrush);
			ObjectTextureBrush.Assign(brushes.ObjectTextureBrush);
			ObjectHatchBrush.Assign(brushes.ObjectHatchBrush);
			ObjectBrush.PropValue = brushes.ObjectBrush.PropValue;
        }

		private void SetLinearGradientProperties(LinearGradient linearGradientBrush) 
		{
			// The dialog is created on first use and stored on the brush, so later calls reuse the
			// same form.
			if(linearGradientBrush.BrushForm == null)
				linearGradientBrush.BrushForm = new BrushLinearGradientDlg();
			((BaseBrushDlg)linearGradientBrush.BrushForm).SetProperties(linearGradientBrush, MainDrawArea);
		}

		private void SetHatchProperties(Hatch hatchBrush) 
		{
			if(hatchBrush.BrushForm == null)
				hatchBrush.BrushForm = new BrushHatchDlg();
			((BaseBrushDlg)hatchBrush.BrushForm).SetProperties(hatchBrush, MainDrawArea);
		}

		private void SetTextureProperties(Texture textureBrush) 
		{
			if(textureBrush.BrushForm == null)
				textureBrush.BrushForm = new BrushTextureDlg();
			((BaseBrushDlg)textureBrush.BrushForm).SetProperties(textureBrush, MainDrawArea);
		}

		/// <summary>
		/// Only Hatch, LinearGradient and Texture have dialogs here, and any other selection opens
		/// nothing. The call returns after the dialog closes, because SetProperties shows it
		/// modally.
		/// </summary>
		public void ChangeBrushProperties(object Sender, EventArgs e) 
		{
			switch((BrushType)ObjectBrush.PropValue) 
			{
				case BrushType.Hatch: 
					SetHatchProperties(ObjectHatchBrush);
					break;

				case BrushType.LinearGradient: 
					SetLinearGradientProperties(ObjectLinearGradientBrush);
					break;

				case BrushType.Texture: 
					SetTextureProperties(ObjectTextureBrush);
					break;
			}	
		}

		/// <summary>
		/// Sender must be a ComboBox whose items are in the same order as Enum.GetValues for
		/// BrushType, which lists values by ascending underlying number. For example, SelectedIndex
		/// 2 selects the third value. An index of -1 makes GetValue throw.
		/// </summary>
		private void ChangeObjectBrush(object Sender, EventArgs e) 
		{
			ObjectBrush.PropValue = Enum.GetValues(typeof(BrushType)).GetValue(((ComboBox)Sender).SelectedIndex);
			// Marks the drawing dirty and repaints it so the new brush kind shows at once. This
			// needs SetDrawArea to have been called first.
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		/// <summary>
		/// Has no body here, so callers get no effect unless a subclass overrides it.
		/// </summary>
		public virtual void InitActiveBrush(DrawObject drawObject, Color objectColor, GraphicsUnit pageUnit) 
		{
		}

		/// <summary>
		/// Disposes each kept brush and nulls its field. Afterwards the typed properties return
		/// null, so ActiveBrush and Assign must not be used after disposal.
		/// </summary>
		public void Dispose() 
		{
			if(FObjectHatchBrush != null) 
			{
				FObjectHatchBrush.Dispose();
				FObjectHatchBrush = null;
			}
			if(FObjectSolidBrush != null) 
			{
				FObjectSolidBrush.Dispose();
				FObjectSolidBrush = null;
			}
			if(FObjectTextureBrush != null) 
			{
				FObjectTextureBrush.Dispose();
				FObjectTextureBrush = null;
			}
			if(FObjectPathGradientBrush != null) 
			{
				FObjectPathGradientBrush.Dispose();
				FObjectPathGradientBrush = null;
			}
			if (FObjectLinearGradientBrush != null) 
			{
				FObjectLinearGradientBrush.Dispose();
				FObjectLinearGradientBrush =  null;
			}
		}
	}
}
