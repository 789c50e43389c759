/*
 * Builds the WinForms editors for a drawing tool's settings on a parent panel, placing each
 * control on a grid of rows and columns and wiring its events to the matching Property's
 * ChangeEvent (or to a BrushesExt handler). GetTop and GetLeft turn grid cells into pixels, and
 * when the screen containing point (0,0) is exactly 800x600, widths, left edges, font sizes and
 * shifts are multiplied by resKoef. DisplayActiveToolProperties first records the parent, color,
 * draw area and panel through SetPropertiesInfo, then hands this object to the panel and makes
 * that panel the draw area's current one. Disposal follows the Dispose(bool) pattern, with
 * DisposeVirtual as the hook for derived cleanup.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Collections;


namespace DrawTools
{
	/// <summary>
	/// Derived tools extend the virtual members; the base LoadFromStream, SaveToStream and
	/// DisposeVirtual do nothing.
	/// </summary>
	public abstract class ToolProperties : IDisposable 
	{
		public PanelBaseProperties PanelProperties
		{
			get { return panelProperties; }
			set { panelProperties = value; }
		}
		
		/// <summary>
		/// SetPropertiesInfo assigns this only while it is still null, so the first parent given is
		/// kept.
		/// </summary>
		private Control parent = null;

		protected bool disposed = false;
		public Control Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// Stays Color.Empty until SetPropertiesInfo or Assign supplies a color.
		/// </summary>
		private Color backColor = Color.Empty;
		
		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}



		DrawArea mainDrawArea = null;
		


		PanelBaseProperties panelProperties = null;
		
		

		public DrawArea MainDrawArea
		{
			get { return mainDrawArea; }
			set { mainDrawArea = value; }
		}

		/// <summary>
		/// Only an exact 800x600 match enables scaling; every other size leaves the layout at its
		/// unscaled pixel values.
		/// </summary>
		public static bool IsResolution800To600()
		{
			float koef = Screen.GetBounds(new Point(0, 0)).Width;
			float koef1 = Screen.GetBounds(new Point(0, 0)).Height;
			return (koef == 800 && koef1 == 600);
		}
		/// <summary>
		/// Every scaled width, left edge and shift in this class uses this one public mutable
		/// factor; for example a width of 90 becomes Math.Round(68.57) = 69.
		/// </summary>
		public static float resKoef = 0.7619048f;
		
		public static void SetControlWidth(Control control)
		{
			if (IsResolution800To600())
			{
				control.Width = Convert.ToInt32(
				Math.Round((double)(resKoef * control.Width)));
			}
		}
		/// <summary>
		/// Font size is scaled by 800/1024, so 8.25 becomes 6.4453125. The builders call this
		/// before setting Left, so the Left scaling here acts on 0, and GetLeft supplies the scaled
		/// position.
		/// </summary>
		public static void SetControlWidthAndFont(Control control)
		{
			if (IsResolution800To600())
			{
				control.Width = Convert.ToInt32(
				Math.Round((double)(resKoef * control.Width)));
				control.Font = new Font(control.Font.Name,
					control.Font.Size * 800 / 1024);
				control.Left = Convert.ToInt32(
					Math.Round((double)(resKoef * control.Left)));
			}
		}

		/// <summary>
		/// Rows are 1-based and 25 pixels apart: row 1 gives 10, row 3 gives 60. Rows are never
		/// scaled.
		/// </summary>
		protected static int GetTop(int row)
		{
			return 10 + (row - 1) * 25;
		}

		/// <summary>
		/// Columns are 1-based and 95 pixels apart: column 2 gives 105, or Math.Round(105 *
		/// resKoef) = 80 at 800x600.
		/// </summary>
		protected static int GetLeft(int column)
		{
			if (IsResolution800To600())
				return Convert.ToInt32(Math.Round((double)((10 + (column - 1) *95) * resKoef)));
			else return 10 + (column - 1) * 95;
			
		}

		/// <summary>
		/// The width of 30 becomes 23 at 800x600. Height stays at 20 in all cases.
		/// </summary>
		public static Button GetButton(Control parent, Color color, int row, int column)
		{
			Button button = new Button();
			button.BackColor = color;
			button.Text = "...";
			button.Width = 30;
			SetControlWidthAndFont(button);
			button.Top = GetTop(row);
			button.Left = GetLeft(column);
			button.Height = 20;
			button.FlatStyle = FlatStyle.Popup; 
			button.Parent = parent;
			return button;
		}
		
		protected void DisplayBrushButton(Control parent, Color color,int row, int column, BrushesExt brushes)
			{
				Button button = GetButton(parent, color, row, column);
				// The click opens the brush editing handled by the given BrushesExt.
				button.Click+=new EventHandler(brushes.ChangeBrushProperties);	
			}

		/// <summary>
		/// shiftByX moves the button left, and the shift is scaled as well: at 800x600 a shift of
		/// 20 becomes 15.
		/// </summary>
		protected void DisplayBrushButton(Control parent, Color color, int row, int column, BrushesExt brushes, int shiftByX)
		{
			Button button = GetButton(parent, color, row, column);
			button.Click += new EventHandler(brushes.ChangeBrushProperties);
			if (IsResolution800To600())
				button.Left = button.Left - Convert.ToInt32(Math.Round((double)(shiftByX * resKoef)));
			else button.Left = button.Left - shiftByX;
		}

		public static Label GetLabel(Control parent, Color color,int row, int column, string text)
		{
			Label routeLabel = new Label();
			// A trailing space is appended, so with RightToLeft on the text keeps a gap from the
			// control's edge.
			routeLabel.Text = text + " ";
			routeLabel.Width = 90;
			SetControlWidthAndFont(routeLabel);
			routeLabel.Top = GetTop(row);
			routeLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			routeLabel.Left = GetLeft(column);
			routeLabel.BackColor = color;
			routeLabel.Height = 20;
			routeLabel.TextAlign = ContentAlignment.MiddleLeft;
			routeLabel.Parent = parent;
			return routeLabel;
		}
		public void DisplayLabel(Control parent, Color color, int row, int column, string text)
		{
			ToolProperties.GetLabel(parent, color, row, column, text);
		}

		/// <summary>
		/// The label is created in full and then only its Left is replaced with GetLeft(column)
		/// minus the possibly scaled shift.
		/// </summary>
		public void DisplayLabel(Control parent, Color color, int row, int column, string text, int shiftByX)
		{
			if (IsResolution800To600())
				ToolProperties.GetLabel(parent, color, row, column, text).Left
				= ToolProperties.GetLeft(column) - Convert.ToInt32(Math.Round((double)(shiftByX * resKoef)));
			else ToolProperties.GetLabel(parent, color, row, column, text).Left 
				= ToolProperties.GetLeft(column) - shiftByX;
		}

		/// <summary>
		/// PropValue must convert to decimal within 0 to 1000000 (the Minimum stays at its default
		/// of 0). Assigning Value outside that range throws ArgumentOutOfRangeException. Maximum is
		/// set before Value so that large values are accepted.
		/// </summary>
		NumericUpDown GetValueControl(Control parent, Color color,int row, int column, Property value)
		{
			NumericUpDown nLineWidth = new NumericUpDown();
			nLineWidth.Visible = true;
			nLineWidth.Left = GetLeft(column);
			nLineWidth.Top = GetTop(row);
			nLineWidth.Maximum = (decimal)1000000;
			nLineWidth.Value = Convert.ToDecimal(value.PropValue);
			nLineWidth.DecimalPlaces = 2;
			nLineWidth.Increment = Convert.ToDecimal(0.01f);
			nLineWidth.BackColor = color;
			nLineWidth.Width = 90;
			SetControlWidthAndFont(nLineWidth);
			nLineWidth.Parent = parent;
		
			// The handlers are attached after Value is set, so the initial value does not raise
			// ChangeEvent. Both a typed edit that is validated and any spin change raise it.
			nLineWidth.Validated += new EventHandler(value.ChangeEvent);
			nLineWidth.ValueChanged += new EventHandler(value.ChangeEvent);

			if (value.KeyEvent != null)
				nLineWidth.KeyUp+=new KeyEventHandler(value.KeyEvent);
			

			return nLineWidth;
		}

		/// <summary>
		/// PropValue must be a boxed float, and koef maps it onto the integer track: 0.5 with koef
		/// 100 gives 50. That result must lie between minValue and maxValue, or setting Value
		/// throws. shift is subtracted without scaling.
		/// </summary>
		public void DisplayTrackBar(int koef, int minValue, int maxValue, Control parent, 
			Color color, int row, int column, Property Value, object shift)
		{
			TrackBar nLineWidth = new TrackBar();
			nLineWidth.Visible = true;
			nLineWidth.Left = GetLeft(column);
			nLineWidth.Top = GetTop(row);
			nLineWidth.Maximum = maxValue;
			nLineWidth.Minimum = minValue;
			nLineWidth.Value = Convert.ToInt32(Math.Round((float)Value.PropValue * koef));
			nLineWidth.BackColor = color;
			nLineWidth.Width = 130;

			SetControlWidthAndFont(nLineWidth);
			if (shift != null) nLineWidth.Left = nLineWidth.Left - Convert.ToInt32(shift);
			// The height is forced to 10. Then width and font are scaled again, so at 800x600 the
			// width of 130 goes to 99 and then to 75, and Left, already set, is scaled on both
			// passes.
			nLineWidth.SetBounds(nLineWidth.Bounds.X, nLineWidth.Bounds.Y, nLineWidth.Width, 10, BoundsSpecified.All);
			SetControlWidthAndFont(nLineWidth);

			nLineWidth.Parent = parent;
			// AutoSize is turned off first; otherwise the track bar keeps its own height and
			// ignores the 20.
			nLineWidth.AutoSize = false;
			nLineWidth.Height = 20;

			// Only this builder checks ChangeEvent for null; the others attach it unconditionally.
			if (Value.ChangeEvent != null) nLineWidth.ValueChanged += new EventHandler(Value.ChangeEvent);
		}

		public void DisplayValue(Control parent , Color color, int row, int column, Property value)
		{
	
			GetValueControl(parent, color, row, column,  value);
		}

		public void DisplayValue(Control parent, Color color, int row, int column, Property value, int shiftByX)
		{
			NumericUpDown nLineWidth = GetValueControl(parent, color, row, column, value);
			if (IsResolution800To600())
				nLineWidth.Left = nLineWidth.Left - Convert.ToInt32(Math.Round((double)(shiftByX * resKoef)));
			else  nLineWidth.Left = nLineWidth.Left - shiftByX;
		}

		public void DisplayTextValue(Control parent, Color color, int row, int column, Property value)
		{
			TextBox nLineWidth = new TextBox();
			nLineWidth.Visible = true;
			nLineWidth.Left = GetLeft(column);
			nLineWidth.Top = GetTop(row);
			// The cast requires PropValue to be a string.
			nLineWidth.Text = (string)value.PropValue;
			nLineWidth.BackColor = color;
			nLineWidth.Width = 90;
			SetControlWidthAndFont(nLineWidth);
			nLineWidth.Parent=parent;
			
			nLineWidth.TextChanged+= new EventHandler(value.ChangeEvent);

		}

		/// <summary>
		/// Enum values are shown in Enum.GetValues order, skipping any whose name matches the
		/// ToString of an entry in unVisibleItems. The selection is set before the handler is
		/// attached, so it does not raise ChangeEvent. Tag keeps the enum type for later lookups.
		/// </summary>
		public static System.Windows.Forms.ComboBox GetComboBoxValue(Control parent, Color color,int row, int column, Property value, 
			Type type, object[] unVisibleItems)
		{
			bool enabled;
			ComboBox comboBox = new ComboBox();
			comboBox.Items.Clear();
			System.Array arr = Enum.GetValues(type);
			for (int i = 0; i < arr.Length; i++)
			{
				enabled = true;
				if (unVisibleItems != null)
				{
					for (int j = 0; j < unVisibleItems.Length; j++)
					{
						if (unVisibleItems.GetValue(j).ToString() ==
							arr.GetValue(i).ToString())
						{
							enabled = false;
							break;
						}
					}

				}
				if (enabled) comboBox.Items.Add(arr.GetValue(i));
			}
			comboBox.Visible = true;
			comboBox.Left = GetLeft(column);
			comboBox.Top = GetTop(row);
			// IndexOf returns -1 when PropValue is hidden, null or not of this enum, which leaves
			// the box with no selection.
			comboBox.SelectedIndex = comboBox.Items.IndexOf(value.PropValue);
			comboBox.BackColor = color;
			comboBox.Width = 90;
			SetControlWidthAndFont(comboBox);
			comboBox.Tag = type;
			comboBox.Parent = parent;
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			
			comboBox.SelectedIndexChanged += new EventHandler(value.ChangeEvent);
			
				return comboBox;
		}

		public static void SetComboBoxValue(System.Windows.Forms.ComboBox combo, Property Value)
		{
			combo.SelectedItem = Value.PropValue;
		}

		/// <summary>
		/// Refills an existing combo with the same filtering. Clearing the items also drops the
		/// current selection, and this method does not restore it.
		/// </summary>
		public static void FillComboBoxValue(System.Windows.Forms.ComboBox combo, Type type, object[] unVisibleItems)
		{
			combo.Items.Clear();
			bool enabled;
			System.Array arr = Enum.GetValues(type);
			for (int i = 0; i < arr.Length; i++)
			{
				enabled = true;
				if (unVisibleItems != null)
				{
					for (int j = 0; j < unVisibleItems.Length; j++)
					{
						if (unVisibleItems.GetValue(j).ToString() ==
							arr.GetValue(i).ToString())
						{
							enabled = false;
							break;
						}
					}

				}
				if (enabled) combo.Items.Add(arr.GetValue(i));
			}
			combo.Tag = type;
			combo.DropDownStyle = ComboBoxStyle.DropDownList;

		}

		public void DisplayComboBoxValue(Control parent, Color color,int row, int column, Property aValue, 
			Type type, object[] unVisibleItems)
		{
			ToolProperties.GetComboBoxValue(parent, color, row, column, aValue, type, unVisibleItems);
		}

	
		public void DisplayComboBoxValue(Control aParent, Color color, int row, int column,  
			Property aValue, Type type, object[] unVisibleItems, int shiftByX)
		{
			if (IsResolution800To600())
				ToolProperties.GetComboBoxValue(aParent, color, row, column, aValue, type, unVisibleItems).Left
				= GetLeft(column) - Convert.ToInt32(Math.Round((double)(shiftByX * resKoef)));
			else ToolProperties.GetComboBoxValue(aParent, color, row, column, aValue, type, unVisibleItems).Left
				= GetLeft(column) - shiftByX;
		}

		/// <summary>
		/// The index is taken from the unfiltered enum order, so it matches a combo's SelectedIndex
		/// only when no earlier value was hidden.
		/// </summary>
		public static object GetObjectValueInCombo(Type type, int selectedIndex)
		{
			System.Array arr = Enum.GetValues(type);
			return arr.GetValue(selectedIndex);
		}

		public void DisplayCheckBoxValue(Control parent, Color color, int row, int column, Property aValue, string caption)
		{
			CheckBox checkBox = new CheckBox();
			checkBox.Visible = true;
			checkBox.Left = GetLeft(column);
			checkBox.Top = GetTop(row);
			// Convert.ToBoolean accepts a bool or any convertible value, such as 0 or 1, or "True"
			// or "False".
			checkBox.Checked = Convert.ToBoolean(aValue.PropValue);
			checkBox.Text = caption;
			checkBox.BackColor = color;
			checkBox.FlatStyle = FlatStyle.Flat;
			checkBox.Height = 18;
			checkBox.CheckAlign = ContentAlignment.MiddleRight;
			checkBox.TextAlign = ContentAlignment.MiddleRight;
			checkBox.Width = 90;
			ToolProperties.SetControlWidthAndFont(checkBox);
			checkBox.Parent = parent;
		
			// Click fires after the check state toggles, so the handler sees the new Checked
			// value.
			checkBox.Click += new EventHandler(aValue.ChangeEvent);
		}

		/// <summary>
		/// PropValue must be a boxed Color, which becomes the button face. A click passes the
		/// button to ChangeEvent.
		/// </summary>
		Button CreateColorButton(Control parent, int row, int column, Property aValue)
		{
			Button button = new Button();
			button.Visible = true;
			button.Left = GetLeft(column);
			button.Top = GetTop(row);
			button.BackColor = (Color)aValue.PropValue;
			button.Width = 40;
			SetControlWidthAndFont(button);
			button.Height = 18;
			button.FlatStyle = FlatStyle.Popup;
			button.Parent = parent;
			button.Click += new EventHandler(aValue.ChangeEvent);
			return button;
		}
		public void DisplayColorValue(Control parent, int row, 
			int column, Property aValue)
		{				
			CreateColorButton(parent, row, column, aValue);
		}

		public void DisplayColorValue(Control parent, int row,
			int column, Property aValue, int shiftByX)
		{
			Button button = CreateColorButton(parent, row, column, aValue);
			if (IsResolution800To600())
				button.Left = button.Left - Convert.ToInt32(Math.Round((double)(shiftByX * resKoef)));
			else button.Left = button.Left - shiftByX;
		}

		/// <summary>
		/// Left is shifted before SetControlWidthAndFont runs, so at 800x600 the shifted position
		/// is multiplied by resKoef once more. The caption shows the font name only when PropValue
		/// is a non-null Font.
		/// </summary>
		public void DisplayFontValue(Control parent, Color color,int row, int column, Property aValue, int shiftByX)
		{
			Button button = new Button();
			button.Visible = true;
			button.BackColor = color;
			button.Left = GetLeft(column);
			if (IsResolution800To600())
				button.Left = button.Left - Convert.ToInt32(Math.Round((double)(shiftByX * resKoef)));
			else button.Left = button.Left - shiftByX;
			button.Top = GetTop(row);
			if (aValue.PropValue != null) button.Text = ((Font)aValue.PropValue).Name;
			button.Width = 90;
			SetControlWidthAndFont(button);
			button.Height = 18;
			button.FlatStyle = FlatStyle.Popup;
			button.Parent = parent;
			button.Click += new EventHandler(aValue.ChangeEvent);
		}

		

		/// <summary>
		/// Shows whole numbers from 0 to 10000. Only Validated raises ChangeEvent, so spin clicks
		/// take effect only when the control validates.
		/// </summary>
		public NumericUpDown GetRotateControl(Control parent, Color color,int row, int column, Property aValue)
		{
			NumericUpDown rotateValue = new NumericUpDown();
			rotateValue.Visible = true;
			rotateValue.Left = GetLeft(column);
			rotateValue.Top = GetTop(row);
			rotateValue.Maximum = 10000;
			rotateValue.Value = Convert.ToDecimal(aValue.PropValue);
			rotateValue.DecimalPlaces = 0;
			rotateValue.Increment = 1;
			rotateValue.BackColor = color;
			rotateValue.Width = 90;
			SetControlWidthAndFont(rotateValue);
			rotateValue.Parent = parent;

			rotateValue.Validated += new EventHandler(aValue.ChangeEvent);
			if (aValue.KeyEvent != null)
				rotateValue.KeyUp += new KeyEventHandler(aValue.KeyEvent);


			return rotateValue;
		}

		public void DisplayRotateValue(Control parent, Color color, int row, int column, Property aValue)
		{

			GetRotateControl(parent, color, row, column, aValue);
		}

		public void DisplayRotateValue(Control parent,Color color, int row, int column, Property aValue, int shiftByX)
		{
			NumericUpDown numeric = GetRotateControl(parent, color, row, column, aValue);
			if (IsResolution800To600())
				numeric.Left = numeric.Left - Convert.ToInt32(Math.Round((double)(shiftByX * resKoef)));
			else numeric.Left = numeric.Left - shiftByX;
		}

		/// <summary>
		/// The order of steps matters: the context is stored, the panel learns the draw area and is
		/// initialised by it, and then it receives this tool before it becomes current, is brought
		/// to the front and is refreshed. panelBaseProperties must not be null.
		/// </summary>
		public virtual void DisplayActiveToolProperties(Control parent, Color color, DrawArea drawArea,
			PanelBaseProperties panelBaseProperties)
		{
			this.SetPropertiesInfo(parent,color, drawArea,  panelBaseProperties);
		
			panelBaseProperties.MainDrawArea = drawArea;
			
			if (drawArea!=null)
				drawArea.InitPanelProperties(parent, panelBaseProperties);

		
			
			panelBaseProperties.SetNewToolProperties(this);

	

			if (drawArea != null)
				drawArea.CurrentPanel = panelBaseProperties;

			panelBaseProperties.BringToFront();
			panelBaseProperties.Refresh();
			panelBaseProperties.RefreshData();
		}

		/// <summary>
		/// Copies another instance's context, but the Parent already set here is kept, because
		/// SetPropertiesInfo keeps a non-null one.
		/// </summary>
		public virtual void Assign(ToolProperties properties)
		{
			SetPropertiesInfo(properties.Parent, properties.BackColor,
				properties.MainDrawArea, properties.panelProperties);
		}

		/// <summary>
		/// Color, draw area and panel are overwritten on each call, even with null. The
		/// GraphicsList copies receive the argument parent, even when this object's own Parent was
		/// kept.
		/// </summary>
		public virtual void SetPropertiesInfo(System.Windows.Forms.Control parent, System.Drawing.Color backColor, DrawArea drawArea,
			PanelBaseProperties panelBaseProperties)
		{
			if (Parent  == null) 
				Parent = parent;


			BackColor = backColor;
			MainDrawArea = drawArea;
		
			panelProperties = panelBaseProperties;
			
			
			if (MainDrawArea != null && MainDrawArea.GraphicsList != null)
			{
				MainDrawArea.GraphicsList.ToolParent = parent;
				MainDrawArea.GraphicsList.ToolBackColor = backColor;
				MainDrawArea.GraphicsList.ToolMainDrawArea = drawArea;
				MainDrawArea.GraphicsList.ToolPanelBaseProperties = panelBaseProperties;
			}	
		}

			

		



		/// <summary>
		/// orderNumber and errorList let derived tools read their own entries and report problems;
		/// the base reads nothing.
		/// </summary>
		public virtual void LoadFromStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber, ArrayList errorList)
		{	
			
		}

		

		public virtual  void SaveToStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
		{
		}

		protected virtual void DisposeVirtual()
		{
		}

		/// <summary>
		/// When called from the finalizer, disposing is false, so DisposeVirtual is skipped and no
		/// managed objects are touched.
		/// </summary>
		protected void Dispose (bool disposing) 
		{ 
			if(!disposed)
			{
				if(disposing) 
				{
					DisposeVirtual();
				}
			}
			disposed = true; // устанавливаем флаг, указывающий, что ресурсы освобождены
		}
		

	
		public void Dispose ()
		{
			Dispose(true); // Освобождаем управляемые и неуправляемые объекты


			// Finalization is suppressed once cleanup has run, so the destructor does not repeat
			// it.
			System.GC.SuppressFinalize(this);
		}
		~ToolProperties() 
		{ Dispose(false); }


	/// <summary>
	/// MainDrawArea must already be set; the call marks it dirty before repainting.
	/// </summary>
	public 	void RefreshDrawArea()
		{		
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		
	}
}
