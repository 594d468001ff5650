/*
 * Holds the player's inventory as two parallel lists, item types and their button instances, kept
 * at the same indexes. AddItem spawns a button from the prefab at the item's enum value plus a
 * frame, and ItemView lays every button out along the liner by index. SelectItem moves the cursor
 * onto a button and records its type; UseItem removes the first entry of that type and clears the
 * selection. Start must run before any other call, because it creates the lists and records the
 * cursor's home position.
 */
using UnityEngine;
using System.Collections.Generic;
using Library;

namespace SheneGame
{
	public class ItemManager : MonoBehaviour
	{
		[SerializeField]
		private
		BtnSelectItem[] prefabItems;
		[SerializeField]
		private Liner _liner;
		[SerializeField]
		private GameObject _cursor;
		[SerializeField]
		private AudioClip _itemSelSE;
		[SerializeField]
		private BtnSelectCanceler _selectCanceler;
		[SerializeField]
		private
		GameObject _backFrame;
		private Vector3 _cursorDefPos;
		private ItemTypes _selectedItem;
		private List<ItemTypes> _itemTypes;
		private List<BtnSelectItem> _getItems;
		private AudioSource _audio;
		private const int UNKNOWN_ITEM = -1;

		/// <summary>
		/// none is -1, so cushion is 0; prefabItems must be ordered to match these values.
		/// </summary>
		public enum ItemTypes
		{
			none = UNKNOWN_ITEM,
			cushion,
			keyGreen,
			keyBlue,
			keyRed,
			catFood,
			watchKey_A,
			dust,
			watchKey_B,
			ladder,
			
		}

		public void AddItem (ItemTypes item)
		{
			_itemTypes.Add (item);

			// The prefab is chosen by enum value; e.g. keyBlue is 2.
			BtnSelectItem newBtn = (BtnSelectItem)Instantiate (prefabItems [(int)item]);
			newBtn.transform.position = Vector3.zero;

			GameObject frame = (GameObject)Instantiate (_backFrame);
			newBtn.transform.position = Vector3.zero;
			frame.transform.parent = newBtn.transform;
			// The frame becomes a child of the button and sits one unit further back in z.
			frame.transform.SetPosZ (1);

			_getItems.Add (newBtn);

			ItemView ();
		}

		public void SelectItem (BtnSelectItem item)
		{
			_cursor.transform.position = item.transform.position;
			// The cursor is drawn one unit in front of the selected button.
			_cursor.transform.AddPosZ (-1);
			PlaySelSE ();
			_selectedItem = item._types;
		}

		public void SelectCancel ()
		{
			// With nothing selected there is no sound and no cursor move.
			if (_selectedItem == ItemTypes.none)
				return;

			_cursor.transform.position = _cursorDefPos;
			PlaySelSE ();
			_selectedItem = ItemTypes.none;
		}


		/// <summary>
		/// アイテムを使用します。
		/// </summary>
		public void UseItem ()
		{
			// Only the first entry matching the selection is removed; when nothing matches,
			// including none, nothing changes. The same index is removed from both lists to keep
			// them aligned, and then the cursor resets and the remaining buttons close up.
			int no = GetItemNo (_selectedItem);
			if (no == UNKNOWN_ITEM)
				return;
			// コレクションを消す
			_itemTypes.RemoveAt (no);
			// obj削除
			BtnSelectItem btn = _getItems [no];
			GameObject.DestroyObject (btn.gameObject);
			// リストを削除
			_getItems.RemoveAt (no);
			// カーソルを元へ戻す
			SelectCancel ();
			// アイテムの配置を直す
			ItemView ();
		}

		public ItemTypes GetSelItem ()
		{
			return _selectedItem;
		}

		private void PlaySelSE ()
		{
			_audio.PlayOneShot (_itemSelSE);
		}

		private int GetItemNo (ItemTypes item)
		{
			for (int i = 0; i < _itemTypes.Count; i++) {
				if (_itemTypes [i] == item)
					return i;
			}

			return UNKNOWN_ITEM;
		}

		private void ItemView ()
		{
			for (int i = 0; i < _getItems.Count; i++) {
				BtnSelectItem item = _getItems [i];
				// Position depends only on list index, so after a removal the later items shift
				// down one slot.
				Vector3 pos = _liner.GetPosition (i);
				item.transform.position = pos;
			}
		}

		#region Unity
		// Use this for initialization
		void Start ()
		{
			_cursorDefPos = _cursor.transform.position;
			_itemTypes = new List<ItemTypes> ();
			_getItems = new List<BtnSelectItem> ();
			_audio = GetComponent<AudioSource> ();
			_selectedItem = ItemTypes.none;
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

		#endregion
	}
}
