/*
 * Holds a group's identifier, mnemonic, description, selection state and the identifiers of its
 * live items.
 */
using System;
using System.Collections.Generic;
using TELDAREL.Messaging.DataFormats;


namespace TELDAREL.Messaging
{
	public class LiveItemGroup
	{
		private Guid _groupId;
		public Guid GroupId
		{
			get { return _groupId; }
		}

		private MnemonicType _mnemonic = new MnemonicType("Undefined");
		public MnemonicType Mnemonic
		{
			get { return _mnemonic; }
		}

		private string _description = String.Empty;
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// The getter hands out this list itself, so callers can change membership directly.
		/// </summary>
		private List<Guid> _liveItems = new List<Guid>();
		public List<Guid> LiveItems
		{
			get { return _liveItems; }
		}

		/// <summary>
		/// New groups start as NotSelected.
		/// </summary>
		private GroupState _state = GroupState.NotSelected;
		public GroupState State
		{
			get { return _state; }
			set { _state = value; }
		}
		
		public LiveItemGroup( Guid groupId, string mnemonic, string description )
		{
            _groupId = groupId;
			_mnemonic = new MnemonicType( mnemonic );
			_description = description;
		}

		public void AddLiveItem( Guid liveItem )
		{
			// No duplicate check, so the same identifier can appear twice.
			_liveItems.Add( liveItem );
		}
	}
}
