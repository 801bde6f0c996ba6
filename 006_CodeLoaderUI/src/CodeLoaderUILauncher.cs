/*
 * A COM-creatable launcher opens the code-load form modally, parented to a caller-supplied native
 * window handle: the handle and port go to a wrapper form, which sets the handle as parent in
 * CreateParams when its window is created.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CodeLoaderUI
{
    [Guid("47E85D81-4C45-4810-8C97-88DFBB92813A"), // This is the GUID used for the COM class
    ProgId("CodeLoaderUI.CodeLoaderUILauncher")]
    public class CodeLoaderUILauncher : ICodeLoaderWindow
    {   
        private CodeLoaderUIWrapper m_ui;

        public void LaunchFormWithUnmanagedOwner(long parentHwnd, string port)
        {
            m_ui = new CodeLoaderUIWrapper(new IntPtr(parentHwnd), port);
            // ShowDialog blocks until the form closes.
            m_ui.ShowDialog();
        }
   
    }

    public class CodeLoaderUIWrapper : CodeLoadForm
    {
        private IntPtr m_hwndParent;

        public CodeLoaderUIWrapper(IntPtr parent, string port) : base(port)
        {
            m_hwndParent = parent;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Parent = m_hwndParent;
                return cp;
            }
        }
    }
}
