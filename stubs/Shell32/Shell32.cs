// Stand-in for the Shell32 COM interop assembly (Interop.Shell32, generated from shell32.dll), which
// AxInterop.Shell32.cs is written against and that no registry serves. Only the two types it uses:
// the control's interface and its event interface.
namespace Shell32
{
    /// <summary>The folder view control: shows the folder view it is given.</summary>
    public interface IFolderViewOC
    {
        void SetFolderView(object pdisp);
    }

    /// <summary>Events of the folder view control, received by AxShellFolderViewOCEventMulticaster.</summary>
    public interface DShellFolderViewEvents
    {
        void SelectionChanged();
        void EnumDone();
        bool VerbInvoked();
        bool DefaultVerbInvoked();
        bool BeginDrag();
    }
}
