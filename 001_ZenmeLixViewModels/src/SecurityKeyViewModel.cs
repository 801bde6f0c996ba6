using System.Diagnostics.CodeAnalysis;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    /// <summary>
    /// Viewmodel used to represent the state of a security key.
    /// </summary>
    public sealed class SecurityKeyViewModel : ViewModel
    {
        /// <summary>
        /// The import refuses to grow a license beyond this many keys.
        /// </summary>
        public const int MaxNumberOfSecurityKeys = 16;

        /// <summary>
        /// The wrapped key is never replaced, and Name and Value always read through to it.
        /// </summary>
        private readonly ISecurityKey securityKey;

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="securityKey">
        /// A security key object.
        /// </param>
        internal SecurityKeyViewModel(ISecurityKey securityKey)
        {
            this.securityKey = securityKey;
        }
        #endregion Constructor

        #region Properties

        public string Name
        {
            get { return this.securityKey.Name; }
        }

        public long Value
        {
            get { return this.securityKey.Value; }
        }

        #endregion Properties
    }
}
