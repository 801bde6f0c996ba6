/*
 * Wraps an IRange for binding. Min and Max read and write straight through to the range and raise
 * change notifications, and ordering, equality and hashing all defer to the range itself.
 */
using System;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
	public sealed class RangeViewModel : ViewModel, IComparable
	{
		IRange range;
		public RangeViewModel(IRange range)
		{
			this.range = range;
		}

		#region ViewModel Overrides

		public int CompareTo(object obj)
		{
			// Anything that is not a RangeViewModel, null included, compares as equal (0);
			// otherwise the wrapped ranges decide the order.
			Int32 ret = 0;
			RangeViewModel vm = obj as RangeViewModel;
			if (vm != null)
			{
                ret = this.Range.CompareTo(vm.Range);
			}
 			return ret;
		}

		public override bool Equals(object obj)
		{
 			 Boolean ret = false;
			 RangeViewModel vm = obj as RangeViewModel;
			 if (vm != null)
			 {
				 // Equality and GetHashCode both use the wrapped range, so two view models over
				 // equal ranges act as one key in hashed collections.
				 ret = vm.range.Equals(this.range);
			 }
			 return ret;
		}

		public override int GetHashCode()
		{
			 return this.range.GetHashCode();
		}

		#endregion

		#region Public Properties

		public UInt32 Max
		{
			get { return this.range.Max; }
			set 
			{
				this.range.Max = value;
				this.RaisePropertyChanged("Max");
			}
		}

		public UInt32 Min
		{
			get { return this.range.Min; }
			set 
			{
				this.range.Min = value;
				this.RaisePropertyChanged("Min");				
			}
		}
    
		public IRange Range
		{
			get { return this.range; }
		}
		#endregion

	}
}
