/*
 * Holds a mask, an item name and a set of options, built from a mask string or a ready Mask;
 * options can be added only through Add, while Options hands out a read-only view.
 */
using C5;

namespace Brinetra.GALBERA.SMCS
{
	public class DataField
	{
        private Mask _mask;
		private string _itemName;
		private ICollection<Option> _options;

        public Mask Mask
		{
			get
			{
				return _mask;
			}
		}

        public ICollection<Option> Options
		{
			get
			{
				// Each call wraps the live set in a new C5 guard that blocks caller changes but
				// still shows later Add calls.
				return new GuardedCollection<Option>(_options);
			}
		}

		public DataField(string mask, string itemName)
		{
			_mask = Mask.Create(mask, 16);
			_itemName = itemName;
			_options = new HashSet<Option>();
		}

		public DataField(string mask, string itemName, ICollection<Option> options)
		{
			_mask = Mask.Create(mask, 16);
			_itemName = itemName;
			// Copies into a new hash set, so the caller's collection isn't shared and equal
			// options are kept once.
			_options = new HashSet<Option>();
			_options.AddAll(options);
		}
        
        public DataField(Mask mask, string itemName)
		{
			_mask = mask;
			_itemName = itemName;
			_options = new HashSet<Option>();
		}

		public DataField(Mask mask, string itemName, ICollection<Option> options)
		{
			_mask = mask;
			_itemName = itemName;
			_options = new HashSet<Option>();
			_options.AddAll(options);
		}

		public void Add(Option option)
		{
			_options.Add(option);
		}

	}
}
