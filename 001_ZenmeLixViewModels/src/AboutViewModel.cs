using System.Reflection;
using System.Windows.Input;
using System;

namespace ZenmeLix.ViewModels
{
    public sealed class AboutViewModel
    {
        private ICommand closeViewCommand;
        private string applicationName;
        private string applicationCopyright;
        private string applicationVersion;

        public event EventHandler RequestCloseView;

        public AboutViewModel()
        {
            Assembly applicationAssembly = Assembly.GetEntryAssembly();

            // Get the copyright information.
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute
            (
                applicationAssembly,
                typeof(AssemblyCopyrightAttribute)
            );

            // Get the configuration information.
            AssemblyConfigurationAttribute configuration = (AssemblyConfigurationAttribute)Attribute.GetCustomAttribute
            (
                applicationAssembly,
                typeof(AssemblyConfigurationAttribute)
            );

            AssemblyName applicationAssemblyName = applicationAssembly.GetName();
            
            applicationName = StringsResource.res_ApplicationName;
            applicationVersion = configuration.Configuration + " (" + applicationAssemblyName.Version.ToString(4) + ")";
            applicationCopyright = copyright.Copyright;
        }

        #region Properties

        public string ApplicationCopyright
        {
            get { return applicationCopyright; }
        }

        public string ApplicationName
        {
            get { return applicationName; }
        }

        public string ApplicationVersion
        {
            get { return applicationVersion; }
        }

        public ICommand CloseViewCommand
        {
            get
            {
                // Created on first read and then reused, so every binding gets the same command
                // instance.
                if (closeViewCommand == null)
                {
                    closeViewCommand = new RelayCommand(new System.Action<object>(OnCloseViewCommand));
                }

                return closeViewCommand;
            }
        }

        #endregion Properties

        #region Handlers

        private void OnCloseViewCommand(object obj)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            EventHandler handler = this.RequestCloseView;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion Handlers
    }
}
