/*
 * Extends ObservableCollection so that CollectionChanged events can be silenced while items
 * change. A caller suspends, edits, then resumes, optionally raising one Reset event so listeners
 * reload the whole list.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace ZenmeLix.ViewModels
{
    internal sealed class SuspendableObservableCollection<T> : ObservableCollection<T>
    {
        bool suspendCollectionChangedNotification = false;

        /// <summary>
        /// While suspended, events are dropped, not queued, so listeners miss those changes unless
        /// a Reset follows.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (this.suspendCollectionChangedNotification == false)
                base.OnCollectionChanged(e);
        }

        public void ResumeCollectionChangedNotifications()
        {
            this.ResumeCollectionChangedNotifications(false);
        }

        public void ResumeCollectionChangedNotifications(bool raiseCollectionChangedNotification)
        {
            // A single flag, so one resume ends any number of earlier suspends.
            this.suspendCollectionChangedNotification = false;

            if (raiseCollectionChangedNotification == true)
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void SuspendCollectionChangedNotifications()
        {
            this.suspendCollectionChangedNotification = true;
        }
    }
}
