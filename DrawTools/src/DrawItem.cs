/*
 * Reads a label layout from XML and turns its items into drawing objects on a GraphicsList.
 * ParceNode handles one node per call: label-format elements write straight into the
 * GraphicsList's Format, while each DrawItem element is read in full into a new child DrawItem
 * held in a private list. AddToGraphicList then sorts those children by ZOrder, rescales each
 * one's geometry through ToInch according to Version, and adds a picture, text, line or shape
 * object for it. The Version element must be parsed before any DrawItem element, because each
 * child copies Version when it is created.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;

namespace DrawTools
{
	// Special shapes to draw on PrintDocument 
	// DrawItem.cs  10112004
	public class DrawItem
	{
		/// <summary>
		/// Multiplier used in every geometry conversion and as the minimum line width; for example,
		/// 100 file units at ZoomFactor 1 become 100 * 1 * 1.04 / 100 = 1.04.
		/// </summary>
		private const float koef = 1.04f;

		// Distance between something and Handler to geting exact size
		private const int HandlerShift = 5;
		/// <summary>
		/// Used only by SetVersion1Params, where koef * 23 / 100 = 0.2392 is taken off both Left
		/// and Top after scaling.
		/// </summary>
		private const int RulerShift = 23;

		#region IComparer
		/// <summary>
		/// Orders items by ascending ZOrder. Items with equal ZOrder keep no guaranteed relative
		/// order, because ArrayList.Sort is not a stable sort.
		/// </summary>
		private class ComparerDrawItem : IComparer
		{
			int IComparer.Compare(object x, object y)                                                                                                                                                                                                                     
			{
				if( ( (DrawItem)x).ZOrder < ((DrawItem)y).ZOrder )
					return -1;
				
				else
					if ( ((DrawItem)x).ZOrder == ((DrawItem)y).ZOrder )
					return 0;

				else
					if (((DrawItem)x).ZOrder > ((DrawItem)y).ZOrder)
					return 1;
				else 
					return 0;
			}
		}
		#endregion

		#region Public fiels
		/// <summary>
		/// ParceNode fills these on each child item. ToInch then rewrites Width, Height, Left, Top,
		/// LineWidth, FontSize and RoundRadius in place, so these fields hold file values before
		/// that call and scaled values after it.
		/// </summary>
		public TDrawType DrawType;
		public float Width;
		public float Height;
		public float Left;
		public float Top;
		public int ZOrder;
		public float LineWidth;
		public Color LineColor;
		public TLineType LineType;
		public Color FillColor;
		public TShapeType ShapeType;
		public string Text;
		public int TextAngle;
		public TextPathType TxtPathType;
		public TTextAlignment TextAlignment;
		public TTextVertAlignment TextVertAlignment;
		public bool AllowTransparent;
		public Color TransparentColor;
		public float RoundRadius;
		public string FontName;
		public Color FontColor;
		public float FontSize;
		public bool Bold;
		public bool Italic;
		public bool StrikeOut;
		public bool UnderLine;
		public bool Selected;
		/// <summary>
		/// Versions 2 and 3 use these in place of Left, Top, Width and Height when they are
		/// nonzero; version 1 ignores them.
		/// </summary>
		public int OrigLeft;
		public int OrigTop;
		public int OrigWidth;
		public int OrigHeight;
		public float ZoomFactor;
		/// <summary>
		/// Chooses the geometry conversion in ToInch. Any value other than 1, 2 or 3 leaves Left,
		/// Top, Width and Height unscaled.
		/// </summary>
		public int Version;
		public bool AntialiasText = false;
		public Image ItemImage = null;
		/// <summary>
		/// Paths of the image files that were read while parsing; the files themselves are deleted
		/// once loaded.
		/// </summary>
		public ArrayList ImagesFileNames = new ArrayList();
		#endregion

		/// <summary>
		/// Child items collected by the DrawItem case of ParceNode. Only the collecting instance
		/// uses this list; the children keep theirs empty.
		/// </summary>
		private ArrayList list = new ArrayList();

		#region	DrawItem(constructor)
		public DrawItem()
		{
			// Default zoom; ToInch also replaces a zero ZoomFactor with 1 so that a missing
			// ZoomFactor element does not collapse every size to zero.
			ZoomFactor = 1.0F;
		}
		#endregion

		// transform params from version1,2,3 to inch (for GroafcsList.Add method)
		#region ToInch
		public void ToInch()
		{
			// This method mutates the item in place, so calling it a second time would scale the
			// values again.
			if(ZoomFactor == 0) ZoomFactor = 1.0F;
			// Only an empty string is replaced; a null Text stays null.
			if(Text == "") Text = " ";
	
			// Radius uses ZoomFactor / 100 without koef, unlike the geometry; for example, 50 at
			// zoom 1 becomes 0.5.
			RoundRadius = RoundRadius * ZoomFactor / 100;
			// Font size is multiplied by the zoom only, with no /100 and no koef; for example, 10
			// at zoom 1.5 becomes 15.
			FontSize *= ZoomFactor;

			LineWidth = LineWidth * ZoomFactor / 100 * koef;

			// Width, Height, Left and Top change only in these three cases; other versions keep
			// the parsed values.
			switch(Version)
			{
				case 1: SetVersion1Params(); break;
				case 2: SetVersion2Params(); break;
				case 3: SetVersion3Params(); break;
			}
            
			// A zero width is replaced by koef / 100 = 0.0104, the outline colour is cleared, and
			// the box grows by that width on every side. For example, Left 1.0 and Width 2.0
			// become 0.9896 and 2.0208.
			if (LineWidth == 0) 
			{
				LineWidth = koef/100;
				LineColor = Color.Empty;

				Left -= (LineWidth);
				Top -= (LineWidth);

				Width += (LineWidth * 2);
				Height += (LineWidth * 2);
			}
		}

		/// <summary>
		/// Straight scaling: OrigWidth 200 at zoom 1 gives Width = 200 * 1 * 1.04 / 100 = 2.08.
		/// </summary>
		private void SetVersion3Params()
		{
			// Both original sizes must be nonzero, or both fall back to Width and Height; Left and
			// Top fall back one at a time below.
			if(OrigWidth != 0 && OrigHeight != 0)
			{
				Width = OrigWidth * ZoomFactor * koef / 100;
				Height = OrigHeight * ZoomFactor * koef / 100;
			}
			else
			{
				Width = Width * ZoomFactor * koef / 100;
				Height = Height * ZoomFactor * koef / 100;
			}
	
			if(OrigLeft != 0)
				Left = OrigLeft * ZoomFactor * koef / 100;
			else
				Left = Left * ZoomFactor * koef / 100;
			if(OrigTop != 0)
				Top = OrigTop * ZoomFactor * koef / 100;
			else
				Top = Top * ZoomFactor * koef / 100;
		}
		
		/// <summary>
		/// Removes HandlerShift from each side before scaling. For example, OrigWidth 110 gives
		/// (110 - 10) * 1.04 / 100 = 1.04, and OrigLeft 45 gives (45 + 5) * 1.04 / 100 = 0.52.
		/// </summary>
		private void SetVersion2Params()
		{
			if(OrigWidth != 0 && OrigHeight != 0)
			{
				Width = (OrigWidth - HandlerShift * 2) * ZoomFactor * koef / 100;
				Height = (OrigHeight - HandlerShift * 2) * ZoomFactor * koef / 100;
			}
			else
			{
				Width = (Width - HandlerShift * 2) * ZoomFactor * koef / 100;
				Height = (Height - HandlerShift * 2)* ZoomFactor * koef / 100;
			}
	
			if(OrigLeft != 0)
				Left = (OrigLeft + HandlerShift) * ZoomFactor * koef / 100;
			else
				Left = (Left + HandlerShift) * ZoomFactor * koef / 100;
			if(OrigTop != 0)
				Top = (OrigTop + HandlerShift) * ZoomFactor * koef / 100;
			else
				Top =  (Top + HandlerShift) * ZoomFactor * koef / 100;
		}
		
		/// <summary>
		/// Always uses the plain fields. For example, Left 95 at zoom 1 gives (95 + 5) * 1.04 / 100
		/// = 1.04, and the ruler step below then leaves 1.04 - 0.2392 = 0.8008.
		/// </summary>
		private void SetVersion1Params()
		{
			Width = (Width - HandlerShift * 2) * ZoomFactor * koef / 100;
			Height = (Height - HandlerShift * 2) * ZoomFactor * koef / 100;
			Left = (Left + HandlerShift) * ZoomFactor * koef / 100;
			Top =  (Top + HandlerShift) * ZoomFactor * koef / 100;
			// These alignments replace whatever the file set for version 1 items.
			TextAlignment = TTextAlignment.taCenter;
			TextVertAlignment = TTextVertAlignment.vaTop;

			Left -= (koef * RulerShift/100);
			Top -= (koef * RulerShift/100);
		}
		#endregion

		private static Color GetColor(string value)
		{
			return Color.Empty;
		}

		// Parce DrawItem object from Node, 
		// from which XML serialization file
		#region ParceNode
		public void ParceNode(XmlReader xmlreader, GraphicsList g)
		{
			// The reader must be positioned on the node to handle; the case is chosen by node name
			// only, so start and end tags with the same name both reach it.
			string nodeName = xmlreader.Name;

			switch (nodeName)
			{
				#region versions
				// Simple value elements follow one pattern: the first Read moves to the text node,
				// and the second leaves the reader on the closing tag. Each element is expected to
				// hold plain text, and Convert throws on text that does not parse.
				case "Version":
				{
					xmlreader.Read();
					Version = Convert.ToInt32(xmlreader.Value);
					xmlreader.Read();
				}
					break;
				#endregion
				#region LabelUnits
				// Dereferences g.Format, so a format must already exist when this element arrives.
				case "LabelUnits":
				{
					xmlreader.Read();
					g.Format.Unit = (GraphicsUnit)Convert.ToInt32(xmlreader.Value);
					xmlreader.Read();
				}
					break;
				#endregion
				#region LabelSize
				// A size that GetLabel does not resolve leaves g.Format as it was; a resolved one
				// is cloned, so edits to g.Format do not touch the shared label definition.
				case "LabelSize":
				{
					xmlreader.Read();
					LabelSize ls = (LabelSize)Convert.ToInt32(xmlreader.Value);
					LabelType lbltype = LabelType.GetLabel(ls);
					if (lbltype != null)
						g.Format = lbltype.Clone();
					xmlreader.Read();
				}
					break;
				#endregion
				#region LabelName
				// Acts only while no format is set, so a LabelSize element read earlier takes
				// precedence over the name. An unknown name falls back to the None label.
				case "LabelName":
				{
					xmlreader.Read();
					if (g.Format == null)
					{
						LabelType lbltype = null;
						if (xmlreader.Value == "None")
						{
							lbltype = LabelType.GetLabel(LabelSize.None);
							if (lbltype != null) g.Format = lbltype.Clone();
						}
						else
						{
							lbltype = LabelType.GetLabel(xmlreader.Value);
							if (lbltype != null) g.Format = lbltype.Clone();
						}
						if (g.Format == null)
						{
							lbltype = LabelType.GetLabel(LabelSize.None);
							g.Format = lbltype.Clone();
						}   
					}
					xmlreader.Read();
				}
					break;
				#endregion
				#region HSz
				// A zero width becomes 1. The rectangle's origin is reset to 0,0 and its height is
				// kept; VSz mirrors this for the height.
				case "HSz":
				{
					xmlreader.Read();
					float w = Convert.ToSingle(xmlreader.Value);
					if (w == 0) w = 1;
					RectangleF newrect = new RectangleF( 0, 0, w,   g.Format.Rect.Height); 
					g.Format.Rect = newrect;
					xmlreader.Read();
				}
					break;
				#endregion
				#region VSz
				case "VSz":
				{
					xmlreader.Read();
					float h = Convert.ToSingle(xmlreader.Value);
					if (h == 0) h = 1;
					RectangleF newrect = new RectangleF( 0, 0,  g.Format.Rect.Width,   h); 
					g.Format.Rect = newrect;
					xmlreader.Read();
				}
					break;
				#endregion
				#region LMgn
				case "LMgn":
				{
					xmlreader.Read();
					// Margins are stored in hundredths: the text 0.25 becomes 25. Convert.ToSingle
					// reads the text with the current culture's number format, and Convert.ToInt32
					// rounds to the nearest integer.
					g.Format.PrintMargins.Left = Convert.ToInt32(Convert.ToSingle(xmlreader.Value) * 100);
					xmlreader.Read();
				}
					break;
				#endregion
				#region TMgn
				case "TMgn":
				{
					xmlreader.Read();
					g.Format.PrintMargins.Top = Convert.ToInt32(Convert.ToSingle(xmlreader.Value) * 100);
					xmlreader.Read();
				}
					break;
				#endregion
				#region RMgn
				case "RMgn":
				{
					xmlreader.Read();
					g.Format.PrintMargins.Right = Convert.ToInt32(Convert.ToSingle(xmlreader.Value) * 100);
					xmlreader.Read();
				}
					break;
				#endregion
				#region BMgn
				case "BMgn":
				{
					xmlreader.Read();
					g.Format.PrintMargins.Bottom = Convert.ToInt32(Convert.ToSingle(xmlreader.Value) * 100);
					xmlreader.Read();
				}
					break;
				#endregion
				#region HGap
				case "HGap":
				{
					xmlreader.Read();
					// Gaps are stored exactly as read, with no scaling.
					g.Format.GorizontalGap = Convert.ToSingle(xmlreader.Value);
					xmlreader.Read();
				}
					break;
				#endregion
				#region VGap
				case "VGap":
				{
					xmlreader.Read();
					g.Format.VerticalGap = Convert.ToSingle(xmlreader.Value);
					xmlreader.Read();
				}
					break;
				#endregion
					#region DrawItem
				// Reads one whole item element into a new child. The inner loop reads the reader
				// forward, so on return the outer caller continues after this item.
				case "DrawItem":
				{
					// An empty element or the closing tag creates no item.
					if(xmlreader.NodeType == XmlNodeType.Element && !xmlreader.IsEmptyElement)
					{
						DrawItem drItem     = new DrawItem();
						// Copied now, so the Version element must precede item elements for the
						// right conversion to apply later.
						drItem.Version      = Version;

						// Each case leaves the reader on the property's closing tag, and the next
						// Read moves past it; names matching no case, such as those closing tags,
						// are skipped.
						while(xmlreader.Read())
						{
							// Stops at the item's closing tag; the child is still added if the
							// input ends first.
							if (xmlreader.Name == "DrawItem") break;
							if (xmlreader.EOF) break;
							string nodeName2 = xmlreader.Name;

							switch (nodeName2)

							{
								#region DrawType
								case "DrawType":
								{
									xmlreader.Read();
									drItem.DrawType = (TDrawType)Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region ZoomFactor
								// Zoom is per item; an item without this element keeps the
								// constructor default of 1.
								case "ZoomFactor":
								{
									xmlreader.Read();
									drItem.ZoomFactor = Convert.ToSingle(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region OrigLeft
								case "OrigLeft":
								{
									xmlreader.Read();
									drItem.OrigLeft = Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region OrigTop
								case "OrigTop":
								{
									xmlreader.Read();
									drItem.OrigTop = Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region OrigWidth
								case "OrigWidth":
								{
									xmlreader.Read();
									drItem.OrigWidth = Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region OrigHeight
								case "OrigHeight":
								{
									xmlreader.Read();
									drItem.OrigHeight = Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region TextPathType
								case "TextPathType":
								{
									xmlreader.Read();
									drItem.TxtPathType = (TextPathType)Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region TextAlignment
								case "TextAlignment":
								{
									xmlreader.Read();
									drItem.TextAlignment = (TTextAlignment)Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region TextVertAlignment
								case "TextVertAlignment":
								{
									xmlreader.Read();
									drItem.TextVertAlignment = (TTextVertAlignment)Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region AntialiasText
								case "AntialiasText":
								{
									xmlreader.Read();
									drItem.AntialiasText = Convert.ToBoolean(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region AllowTransparent
								case "AllowTransparent":
								{
									xmlreader.Read();
									drItem.AllowTransparent = Convert.ToBoolean(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region TransparentColor_Red
								case "TransparentColor_Red":
								{
									xmlreader.Read();
									// Color.FromArgb takes alpha, red, green and blue in that
									// order, with alpha fixed at 255; the other two arguments come
									// from the colour as parsed so far, so the result depends on
									// which channel elements came earlier. Convert.ToByte throws
									// for values outside 0..255. LineColor, FillColor and
									// FontColor use the same scheme.
									drItem.TransparentColor = Color.FromArgb(255, 
										drItem.TransparentColor.B,
										drItem.TransparentColor.G,
										Convert.ToByte(xmlreader.Value));
									xmlreader.Read();
								}
									break;
								#endregion
								#region TransparentColor_Green
								case "TransparentColor_Green":
								{
									xmlreader.Read();
									drItem.TransparentColor = Color.FromArgb(255, 
										drItem.TransparentColor.B,
										Convert.ToByte(xmlreader.Value),
										drItem.TransparentColor.R);
									xmlreader.Read();
								}
									break;
								#endregion
								#region TransparentColor_Blue
								case "TransparentColor_Blue":
								{
									xmlreader.Read();
									drItem.TransparentColor = Color.FromArgb(255, 
										Convert.ToByte(xmlreader.Value),
										drItem.TransparentColor.G,
										drItem.TransparentColor.R);
									xmlreader.Read();
								}
									break;
								#endregion
								#region TextAngle
								case "TextAngle":
								{
									xmlreader.Read();
									drItem.TextAngle = Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region Selected
								case "Selected":
								{
									xmlreader.Read();
									drItem.Selected = Convert.ToBoolean(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region Width
								case "Width":
								{
									xmlreader.Read();
									drItem.Width = Convert.ToSingle(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region Height
								case "Height":
								{
									xmlreader.Read();
									drItem.Height = Convert.ToSingle(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region Left
								case "Left":
								{
									xmlreader.Read();
									drItem.Left = Convert.ToSingle(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region Top
								case "Top":
								{
									xmlreader.Read();
									drItem.Top = Convert.ToSingle(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region LineWidth
								case "LineWidth":
								{
									xmlreader.Read();
									drItem.LineWidth = Convert.ToSingle(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region LineColor_Red
								case "LineColor_Red":
								{
									xmlreader.Read();
									drItem.LineColor = Color.FromArgb(255, 
										drItem.LineColor.B,
										drItem.LineColor.G,
										Convert.ToByte(xmlreader.Value));
									xmlreader.Read();
								}
									break;
								#endregion
								#region LineColor_Green
								case "LineColor_Green":
								{
									xmlreader.Read();
									drItem.LineColor = Color.FromArgb(255, 
										drItem.LineColor.B,
										Convert.ToByte(xmlreader.Value),
										drItem.LineColor.R);
									xmlreader.Read();
								}
									break;
								#endregion
								#region LineColor_Blue
								case "LineColor_Blue":
								{
									xmlreader.Read();
									drItem.LineColor = Color.FromArgb(255, 
										Convert.ToByte(xmlreader.Value),
										drItem.LineColor.G,
										drItem.LineColor.R);
									xmlreader.Read();
								}
									break;
								#endregion
								#region LineType
								case "LineType":
								{
									xmlreader.Read();
									drItem.LineType = (TLineType)Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region FillColor_Red
								case "FillColor_Red":
								{
									xmlreader.Read();
									drItem.FillColor = Color.FromArgb(255, 
										drItem.FillColor.B,
										drItem.FillColor.G,
										Convert.ToByte(xmlreader.Value));
									xmlreader.Read();
								}
									break;
								#endregion
								#region FillColor_Green
								case "FillColor_Green":
								{
									xmlreader.Read();
									drItem.FillColor = Color.FromArgb(255, 
										drItem.FillColor.B,
										Convert.ToByte(xmlreader.Value),
										drItem.FillColor.R);
									xmlreader.Read();
								}
									break;
								#endregion
								#region FillColor_Blue
								case "FillColor_Blue":
								{
									xmlreader.Read();
									drItem.FillColor = Color.FromArgb(255, 
										Convert.ToByte(xmlreader.Value),
										drItem.FillColor.G,
										drItem.FillColor.R);
									xmlreader.Read();
								}
									break;
								#endregion
								#region ShapeType
								case "ShapeType":
								{
									xmlreader.Read();
									drItem.ShapeType = (TShapeType)Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region Text
								case "Text":
								{
									xmlreader.Read();
									// Stored exactly as read; ToInch later turns an empty string
									// into a single space.
									drItem.Text = xmlreader.Value; 
									xmlreader.Read();
								}
									break;
								#endregion
								#region RoundRaduis
								case "RoundRadius":
								{
									xmlreader.Read();
									drItem.RoundRadius = Convert.ToSingle(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region ZOrder
								case "ZOrder":
								{
									xmlreader.Read();
									drItem.ZOrder = Convert.ToInt32(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region Image
								case "Image":
								{
									xmlreader.Read();
									
                                    // The text is a file path. If the file cannot be opened, the
                                    // exception leaves ParceNode before the file is deleted or
                                    // recorded.
                                    Stream filestream = new FileStream(xmlreader.Value, FileMode.Open, FileAccess.Read);
                                    try
                                    {
                                        // Image.FromStream needs its stream kept open for the
                                        // image's lifetime, so the pixels are copied into a new
                                        // Bitmap and the stream image is disposed; this allows the
                                        // file to be closed and deleted below.
                                        using (Image streamImage = Image.FromStream(filestream))
                                            drItem.ItemImage = new Bitmap(streamImage);
                                    }
                                    catch
                                    {
                                        // A file that does not decode as an image leaves the item
                                        // without an image, and AddToGraphicList then skips it.
                                        drItem.ItemImage = null;
                                    }
									filestream.Close();
									// The file is removed after loading whether or not it decoded,
									// and its name is still recorded.
									File.Delete(xmlreader.Value);
									drItem.ImagesFileNames.Add(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region FontName
								case "FontName":
								{
									xmlreader.Read();
									drItem.FontName = xmlreader.Value;
									xmlreader.Read();
								} 
									break;
								#endregion
								#region FontColor_Red
								case "FontColor_Red":
								{
									xmlreader.Read();
									drItem.FontColor = Color.FromArgb(255, 
										drItem.FontColor.B,
										drItem.FontColor.G,
										Convert.ToByte(xmlreader.Value));
									xmlreader.Read();
								}
									break;
								#endregion
								#region FontColor_Green
								case "FontColor_Green":
								{
									xmlreader.Read();
									drItem.FontColor = Color.FromArgb(255, 
										drItem.FontColor.B,
										Convert.ToByte(xmlreader.Value),
										drItem.FontColor.R);
									xmlreader.Read();
								}
									break;
								#endregion
								#region FontColor_Blue
								case "FontColor_Blue":
								{
									xmlreader.Read();
									drItem.FontColor = Color.FromArgb(255, 
										Convert.ToByte(xmlreader.Value),
										drItem.FontColor.G,
										drItem.FontColor.R);
									xmlreader.Read();
								}
									break;
								#endregion
								#region FontSize
								case "FontSize":
								{
									xmlreader.Read();
									drItem.FontSize = Convert.ToSingle(xmlreader.Value);
									xmlreader.Read();
								}
									break;
								#endregion
								#region FontStyles++
								case "FontStyles":
								{
									// Reads up to the closing FontStyles tag. Each FontStyle value
									// turns on one flag; flags are never cleared, and values other
									// than 0 to 3 are ignored.
									while(xmlreader.Read())
									{
										if(xmlreader.Name == "FontStyles") break;
										else
											
											if(xmlreader.Name == "FontStyle")
										{
											xmlreader.Read();
											switch (xmlreader.Value)
											{
												case "0": drItem.Bold = true; break;
												case "1": drItem.Italic = true; break;
												case "2": drItem.UnderLine = true; break;
												case "3": drItem.StrikeOut = true; break;
											}
											xmlreader.Read();
										}
									} 
								}
									break;
								#endregion
							}
						}
						// Only children reach the list; the instance that collects them is never
						// added to it.
						list.Add(drItem);
					}

				}

					break;
					#endregion
			}
		}
		#endregion

		#region AddToGraphicList(GraphicsList g)
		/// <summary>
		/// Adds children in ascending ZOrder, so lower orders go into the GraphicsList first. The
		/// sort reorders the private list in place.
		/// </summary>
		public void AddToGraphicList(GraphicsList g)
		{
			ComparerDrawItem drawItemsComparer = new ComparerDrawItem();
			// Sort list
			list.Sort(drawItemsComparer);
			for(int i = 0; i < list.Count; i++)
				AddToGraphicList(g, (DrawItem)list[i]);
		}
		#endregion

		#region AddToGraphicList(GraphicsList g, DrawItem drawItem) by TDrawType
		/// <summary>
		/// Calls ToInch on the stored item itself, so this must run once per item. A DrawType or
		/// ShapeType matching no case adds nothing.
		/// </summary>
		private void AddToGraphicList(GraphicsList g, DrawItem drawItem)
		{
			// transforms params from Version 1,2,3 into inch
			drawItem.ToInch();

			switch (drawItem.DrawType)
			{
				// adding image
				#region dtBitmap
				case TDrawType.dtBitmap :
					// Items whose image failed to load or was never given produce no picture.
					if(drawItem.ItemImage != null)
					{
						PictureProperties pictProp	= new PictureProperties();
						pictProp.IsTransparentColor.PropValue = drawItem.AllowTransparent;

						pictProp.TransparentColor.PropValue	= drawItem.TransparentColor;
						DrawPicture picture			= new DrawPicture(drawItem.Left, drawItem.Top,
							drawItem.Width, drawItem.Height, pictProp);

						// The clone gives the picture its own image, independent of ItemImage; it
						// is set before the refresh that follows.
						pictProp.Picture = (Image)drawItem.ItemImage.Clone();
						// Now create new ImageAttr	
						pictProp.RefreshDrawingPicture();
						g.Add(picture);
					}
					break;
				#endregion
				#region dtText
				case TDrawType.dtText :
					TextProperties textProp	= new TextProperties();
                    textProp.Rotate.PropValue = drawItem.TextAngle;
					// An alignment value matching none of these cases leaves the property's
					// default in place; the vertical switch below works the same way.
					switch (drawItem.TextAlignment)
					{
						case TTextAlignment.taCenter :					// center
							textProp.TextAlign.PropValue = StringAlignment.Center;	
							break;
						case TTextAlignment.taLeft :					// left
							textProp.TextAlign.PropValue = StringAlignment.Near;	
							break;
						case TTextAlignment.taRight :					// right
							textProp.TextAlign.PropValue = StringAlignment.Far;	
							break;
					}

					switch(drawItem.TextVertAlignment)
					{
						case TTextVertAlignment.vaTop :					//top
							textProp.TextLineAlign.PropValue = StringAlignment.Near;
							break;
						case TTextVertAlignment.vaBottom :	    		//bottom
							textProp.TextLineAlign.PropValue = StringAlignment.Far;
							break;
						case TTextVertAlignment.vaCenter :				//center
							textProp.TextLineAlign.PropValue = StringAlignment.Center;
							break;
					}
					textProp.TextType.PropValue		  = drawItem.TxtPathType;
					textProp.Text.PropValue			  = drawItem.Text;
					textProp.TextSize.PropValue       = drawItem.FontSize;
					textProp.TextColor.PropValue      = drawItem.FontColor;
					textProp.Bold.PropValue		  = drawItem.Bold;
					textProp.Italic.PropValue		  = drawItem.Italic;
					textProp.Underline.PropValue  = drawItem.UnderLine;
					textProp.StrikeOut.PropValue  = drawItem.StrikeOut;

					float realFontSize = drawItem.FontSize;
					// A zero size becomes 1, because Font rejects sizes that are not positive.
					if (realFontSize == 0) realFontSize = 1;
					// Bold is assigned rather than combined, which is correct only because fs
					// starts as Regular; the other styles are OR-ed on.
					FontStyle fs = FontStyle.Regular;
					if (Convert.ToBoolean(drawItem.Bold))
						fs = FontStyle.Bold;
					if (Convert.ToBoolean(drawItem.Italic))
						fs |= FontStyle.Italic;
					if (Convert.ToBoolean(drawItem.UnderLine))
						fs |= FontStyle.Underline;
					if (Convert.ToBoolean(drawItem.StrikeOut))
						fs |= FontStyle.Strikeout;
                    FontFamily ff = null;
                    try
                    {
                        // Uses the named family if it exists and supports the style; otherwise, or
                        // if the family cannot be created, the font falls back to the default
                        // font's name with the same size and style.
                        ff = new FontFamily(drawItem.FontName);
                        if (ff.IsStyleAvailable(fs))
                            textProp.TextFont.PropValue =
                                new Font(ff, realFontSize, fs);
                        else
                            textProp.TextFont.PropValue =
                                new Font(textProp.DefaultFont.Name, realFontSize, fs);
                    }
                    catch
                    {
                        textProp.TextFont.PropValue =
                            new Font(textProp.DefaultFont.Name, realFontSize, fs);
                    }
                    finally
                    {
                        if (ff != null)
                            ff.Dispose();
                    }

					DrawText text = new DrawText(drawItem.Left, drawItem.Top, drawItem.Width,
						drawItem.Height, textProp);
					
					g.Add(text);

					break;
				#endregion

				// adding line

				#region dtLine
				case TDrawType.dtLine :
					// The width is the already scaled LineWidth, so a zero width in the file
					// arrives here as 0.0104 with an empty colour.
					LineProperties lineProp	= new LineProperties();

					lineProp.LinePen.Width.PropValue	= drawItem.LineWidth;						// line width (in inch)
					lineProp.LineColor.PropValue		= drawItem.LineColor;

					DrawLine dLine			    	= null;
					// With Left 1, Top 2, Width 3 and Height 0.5: vertical gives (1,2)-(1,2.5),
					// horizontal gives (1,2)-(4,2), LR gives (1,2)-(4,2.5), and RL gives
					// (1,2.5)-(4,2). Vertical ignores Width, and horizontal ignores Height.
					switch (drawItem.LineType)
					{
						case TLineType.ltVertical :				// vertical
							dLine = new DrawLine(drawItem.Left, drawItem.Top, drawItem.Left, 
								drawItem.Top + drawItem.Height, lineProp);
							break;
						case TLineType.ltHorizontal :			// horisontal
							dLine = new DrawLine(drawItem.Left, drawItem.Top, 
								drawItem.Left + drawItem.Width, drawItem.Top, lineProp);	
							break;
						case TLineType.ltDiagonalLR :		// diagonal //
							dLine = new DrawLine(drawItem.Left, drawItem.Top, 
								drawItem.Left + drawItem.Width, drawItem.Top + drawItem.Height, lineProp);	
							break;
						case TLineType.ltDiagonalRL :		// diagonal \\
							dLine = new DrawLine(drawItem.Left, drawItem.Top + drawItem.Height, 
								drawItem.Left + drawItem.Width, drawItem.Top, lineProp);	
							break;
					}
					g.Add(dLine);
					break;
				#endregion

				// adding shapes

				#region dtShape
				case TDrawType.dtShape :
                    // GDI+ pens draw centred on the outline, so each shape is inset by half the
                    // line width to keep the stroke inside the item box.
                    float drawLineWidth = drawItem.LineWidth;

					switch (drawItem.ShapeType)
					{
						case TShapeType.stRectangle :
							ShapeProperties shapeProp	= new ShapeProperties();

							shapeProp.ShapeColor.PropValue		= drawItem.LineColor;
							shapeProp.FillColor.PropValue		= drawItem.FillColor;
							shapeProp.ShapePen.Width.PropValue	= drawItem.LineWidth;

							// For example, Left 1, Width 2 and line width 0.1 give a rectangle
							// from 1.05 with width 1.9, whose stroke spans 1.0 to 3.0.
							DrawRectangle rectangle = new DrawRectangle(
                                drawItem.Left + drawLineWidth / 2.0f,
                                drawItem.Top + drawLineWidth / 2.0f, 
								drawItem.Width - drawLineWidth,
								drawItem.Height - drawLineWidth, 
								shapeProp);
							
							g.Add(rectangle);
							
							break;
						case TShapeType.stRoundRectangle :
							RectangleRoundedProperties roundedProp	= new RectangleRoundedProperties();

							roundedProp.ShapeColor.PropValue		= drawItem.LineColor;
							roundedProp.FillColor.PropValue			= drawItem.FillColor;
							roundedProp.ShapePen.Width.PropValue	= drawItem.LineWidth;
							// The radius was scaled by ZoomFactor / 100 in ToInch, without koef.
							roundedProp.RoundRaduis.PropValue		= drawItem.RoundRadius;

							DrawRoundedRectangle roundedRect = new DrawRoundedRectangle(
                                drawItem.Left + drawLineWidth / 2.0f,
                                drawItem.Top + drawLineWidth / 2.0f, 
								drawItem.Width - drawLineWidth, 
								drawItem.Height - drawLineWidth, 
								roundedProp);
							
							g.Add(roundedRect);
							
							break;
						case TShapeType.stEllipse :
							shapeProp	= new ShapeProperties();

							shapeProp.ShapeColor.PropValue		= drawItem.LineColor;
							shapeProp.FillColor.PropValue		= drawItem.FillColor;
							shapeProp.ShapePen.Width.PropValue	= drawItem.LineWidth;

							DrawEllipse ellipse = new DrawEllipse(
                                drawItem.Left + drawLineWidth / 2.0f,
                                drawItem.Top + drawLineWidth / 2.0f, 
                                drawItem.Width - drawLineWidth,
                                drawItem.Height - drawLineWidth, 
								shapeProp);
							
							g.Add(ellipse);
							
							break;
					}
					break;
				#endregion
			}
		}
		#endregion
	}
}
