/*
 * Declares shared enums for label sizes, shape, line and drawing kinds, brush fills and text
 * alignment. It also declares a delegate that receives an object name.
 */
using System.Windows.Forms;
using System.Resources;

using CustomUIControls;

namespace DrawTools {
//=================================
public enum LabelSize
{
    /// <summary>
    /// None is the first member, so it is the value of any LabelSize that was never set.
    /// </summary>
    None,
    StandardCandyWrapper,
    Rolos,
    BreathSavers,
    Trident,
    MiniBars,
    KitkatSnack,
    StandardClosedEndWrapper,
    MiniClosedEndWrapper,
    Mentos,
    MMiniTubes,
    MatchBookFavors,
    BumperSticker4x6,
    PlayDohParty,
    LifeSavers,
    PaintCan1qt,
    StickOfGum,
    SodaPopLabel,
    MMBag,
    HersheysSymphony1and5oz,
    Matchbox,
    MrGoodbar
}

//=================================

public enum TShapeType {stEllipse, stRectangle, stRoundRectangle};
 //=================================
public enum TLineType {ltHorizontal, ltVertical, ltDiagonalLR, ltDiagonalRL};
  //=================================
public enum TDrawType {dtNone, dtText, dtLine, dtShape, dtBitmap, dtMetafile, dtPath, dtMask};

//////////////////////////////////
    public delegate void DrawObjectEventHandler(string name);

    
   
	public enum BrushType {Solid, Texture, Hatch, LinearGradient};
	/// <summary>
	/// Horizontal and vertical alignment are separate enums, so a text setting needs one value of
	/// each.
	/// </summary>
	public enum TTextAlignment
	 { taLeft, taCenter, taRight};
	public enum TTextVertAlignment
	 { vaTop, vaCenter, vaBottom};
      
}
