/*
 * Loads three TrueType fonts embedded in the assembly into the shared private font collection
 * Form1.pfc, one after another. Each resource is read into a managed array, copied into a block
 * from Marshal.AllocCoTaskMem and registered with AddMemoryFont. The pointer is then kept in
 * fontMemory so the block outlives the call. The first missing resource ends LoadFont, so the
 * fonts listed after it are not loaded.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;
using DrawTools;
namespace DrawTools
{
    class CheckFont
    {
        // Font memory stays allocated while the private collection may still read it.
        private static readonly List<IntPtr> fontMemory = new List<IntPtr>();
        [DllImport("gdi32.dll", EntryPoint = "AddFontResourceW", SetLastError = true)]
        public static extern int AddFontResource([In][MarshalAs(UnmanagedType.LPWStr)]
                                         string lpFileName);

        public void LoadFont()
        {
            // Resource names are namespace-qualified and matched case-sensitively, so the font
            // files must be embedded under exactly these names.
            using (Stream fontStream =
                GetType().Assembly
                         .GetManifestResourceStream(
                             "DrawTools.monos.ttf"))
            {
                // A null stream means the resource is absent; returning here also skips the
                // Terminus and Lucida fonts that follow.
                if (fontStream == null)
                    return;

                // The cast limits a font to int.MaxValue bytes, and the same length sizes the
                // unmanaged block, the array and the copy.
                int fontLen = (int)fontStream.Length;
                // The bytes are copied into unmanaged memory because AddMemoryFont takes a
                // pointer. The block is kept for as long as the collection may use it.
                IntPtr data = Marshal.AllocCoTaskMem(fontLen);
                byte[] fontData = new byte[fontLen];
                fontStream.Read(fontData, 0, fontLen);
                Marshal.Copy(fontData, 0, data, fontLen);
                Form1.pfc.AddMemoryFont(data, fontLen);
                fontMemory.Add(data);
            }
            using (Stream fontStream =
                GetType().Assembly
                         .GetManifestResourceStream(
                             "DrawTools.Terminus.ttf"))
            {
                if (fontStream == null)
                    return;

                int fontLen = (int)fontStream.Length;
                IntPtr data = Marshal.AllocCoTaskMem(fontLen);
                byte[] fontData = new byte[fontLen];
                fontStream.Read(fontData, 0, fontLen);
                Marshal.Copy(fontData, 0, data, fontLen);
                Form1.pfc.AddMemoryFont(data, fontLen);
                fontMemory.Add(data);

              
            }

            using (Stream fontStream =
                GetType().Assembly
                         .GetManifestResourceStream(
                             "DrawTools.LucidaTypewriterRegular.ttf"))
            {
                if (fontStream == null)
                    return;

                int fontLen = (int)fontStream.Length;
                IntPtr data = Marshal.AllocCoTaskMem(fontLen);
                byte[] fontData = new byte[fontLen];
                fontStream.Read(fontData, 0, fontLen);
                Marshal.Copy(fontData, 0, data, fontLen);
                Form1.pfc.AddMemoryFont(data, fontLen);
                fontMemory.Add(data);


            }
        }
    }
}
