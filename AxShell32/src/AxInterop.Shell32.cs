/*
 * Wraps a COM ActiveX control, identified by its CLSID, as a Windows Forms control that exposes
 * one method and five events. AxHost calls AttachInterfaces to fetch the control's interface,
 * CreateSink to connect a multicaster object to the control's event connection point, and
 * DetachSink to disconnect it. When the control fires an event, the multicaster builds an empty
 * argument object and calls the wrapper's internal Raise methods. Those methods forward to any
 * subscribed handlers, with the wrapper as sender. Three of the events return bool values back to
 * the control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace AxShell32 {


/// <summary>
/// This CLSID must match the string passed to the base constructor, which AxHost uses to create the
/// control.
/// </summary>
[AxHost.ClsidAttribute("{9ba05971-f6a8-11cf-a442-00a0c90a8f39}")]
[DesignTimeVisible(true)]
public class AxShellFolderViewOC : AxHost {
    /// <summary>
    /// Stays null until AttachInterfaces succeeds, and SetFolderView checks it before every call.
    /// </summary>
    private Shell32.IFolderViewOC ocx;

    private AxShellFolderViewOCEventMulticaster eventMulticaster;

    /// <summary>
    /// Held so that DetachSink disconnects the same connection point that CreateSink opened.
    /// </summary>
    private AxHost.ConnectionPointCookie cookie;
    public AxShellFolderViewOC() : base("9ba05971-f6a8-11cf-a442-00a0c90a8f39") {
    }

    public event DShellFolderViewEvents_BeginDragEventHandler BeginDrag;

    public event DShellFolderViewEvents_DefaultVerbInvokedEventHandler DefaultVerbInvoked;

    public event DShellFolderViewEvents_VerbInvokedEventHandler VerbInvoked;

    public event System.EventHandler EnumDone;

    public event System.EventHandler SelectionChanged;

    /// <summary>
    /// Throws InvalidActiveXStateException if called before the control's interface has been
    /// attached.
    /// </summary>
    public virtual void SetFolderView(object pdisp) {
        if (ocx == null) {
            throw new AxHost.InvalidActiveXStateException("SetFolderView",AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        ocx.SetFolderView(pdisp);
    }
    protected override void CreateSink() {
        try {
            eventMulticaster = new AxShellFolderViewOCEventMulticaster(this);
            // Registers the multicaster for the DShellFolderViewEvents interface, so calls the
            // control makes on that interface land in the multicaster's methods.
            cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster,typeof(Shell32.DShellFolderViewEvents));
        }
        catch (System.Exception) {
        }
    }
    protected override void DetachSink() {
        try {
            cookie.Disconnect();
        }
        catch (System.Exception) {
        }
    }
    protected override void AttachInterfaces() {
        try {
            // If GetOcx or the cast throws, ocx stays null and SetFolderView will throw instead of
            // calling through.
            ocx = (Shell32.IFolderViewOC) GetOcx();
        }
        catch (System.Exception) {
        }
    }

    internal bool RaiseOnBeginDrag(object sender, DShellFolderViewEvents_BeginDragEvent e)
    {
        // With no subscribers this returns false without invoking anything. With several
        // subscribers, the multicast delegate returns the last handler's result, so handlers
        // returning true then false yield false.
        return BeginDrag != null && BeginDrag(sender, e);
    }

    internal bool RaiseOnDefaultVerbInvoked(object sender, DShellFolderViewEvents_DefaultVerbInvokedEvent e)
    {
        return DefaultVerbInvoked != null && DefaultVerbInvoked(sender, e);
    }

    internal bool RaiseOnVerbInvoked(object sender, DShellFolderViewEvents_VerbInvokedEvent e)
    {
        return VerbInvoked != null && VerbInvoked(sender, e);
    }

    /// <summary>
    /// Returns nothing, so the control gets no value back from EnumDone or SelectionChanged.
    /// </summary>
    internal void RaiseOnEnumDone(object sender, System.EventArgs e) {
        if (EnumDone != null) {
            EnumDone(sender, e);
        }
    }

    internal void RaiseOnSelectionChanged(object sender, System.EventArgs e) {
        if (SelectionChanged != null) {
            SelectionChanged(sender, e);
        }
    }
}


/// <summary>
/// Carries no data, because the control's BeginDrag call passes no arguments; handlers receive only
/// an empty instance.
/// </summary>
public class DShellFolderViewEvents_BeginDragEvent {


    public DShellFolderViewEvents_BeginDragEvent() {
    }
}

public class DShellFolderViewEvents_DefaultVerbInvokedEvent {


    public DShellFolderViewEvents_DefaultVerbInvokedEvent() {
    }
}

public class DShellFolderViewEvents_VerbInvokedEvent {


    public DShellFolderViewEvents_VerbInvokedEvent() {
    }
}

/// <summary>
/// Implements the control's event interface and relays each call to the parent wrapper, passing the
/// parent rather than the multicaster as sender.
/// </summary>
public class AxShellFolderViewOCEventMulticaster : Shell32.DShellFolderViewEvents {

    private AxShellFolderViewOC parent;

    public AxShellFolderViewOCEventMulticaster(AxShellFolderViewOC parent) {

        this.parent = parent;
    }

    public virtual bool BeginDrag(){

        DShellFolderViewEvents_BeginDragEvent e=new DShellFolderViewEvents_BeginDragEvent();

        // This bool goes back to the control as the return value of its event call.
        bool result = this.parent.RaiseOnBeginDrag(this.parent, e);
        return result;
    }
    public virtual bool DefaultVerbInvoked(){

        DShellFolderViewEvents_DefaultVerbInvokedEvent e=new DShellFolderViewEvents_DefaultVerbInvokedEvent();

        bool result = this.parent.RaiseOnDefaultVerbInvoked(this.parent, e);
        return result;
    }
    public virtual bool VerbInvoked(){

        DShellFolderViewEvents_VerbInvokedEvent e=new DShellFolderViewEvents_VerbInvokedEvent();

        bool result = this.parent.RaiseOnVerbInvoked(this.parent, e);
        return result;
    }
    public virtual void EnumDone(){

        System.EventArgs e=new System.EventArgs();

        this.parent.RaiseOnEnumDone(this.parent, e);
    }
    public virtual void SelectionChanged(){

        System.EventArgs e=new System.EventArgs();

        this.parent.RaiseOnSelectionChanged(this.parent, e);
    }
}


public delegate bool DShellFolderViewEvents_BeginDragEventHandler(object sender, DShellFolderViewEvents_BeginDragEvent e);

public delegate bool DShellFolderViewEvents_DefaultVerbInvokedEventHandler(object sender, DShellFolderViewEvents_DefaultVerbInvokedEvent e);

public delegate bool DShellFolderViewEvents_VerbInvokedEventHandler(object sender, DShellFolderViewEvents_VerbInvokedEvent e);
}
