/*
 * Holds one monster's byte-coded entry and tells observers when a stored value really changes.
 * Index, Location and Enabled are the only stored state, and each setter notifies only when the
 * new value differs, so writing the same value back stays silent. Class is derived from Index by
 * fixed ranges, and Name is derived from Class. X and Y read and write the two nybbles of
 * Location, so setting them goes through the Location setter and its notification.
 */
using System;
using ObserverPattern;

namespace SKEdit {
	public class Monster : Subject {

		byte index;
		public byte Index {
			get {
				return index;
			}
			set {
				if (index != value) {
					index = value;
					NotifyObservers();
				}
			}
		}
		/// <summary>
		/// Indices not listed, such as 1 to 23, 30 to 35 or anything above 131, fall to None, as
		/// does 0. For example, index 58 lies in 56 to 59 and gives Neul, while 62 lies in 60 to 63
		/// and gives Ghost.
		/// </summary>
		public MonsterClass Class {
			get {
				switch (Index) {
					case 0: return MonsterClass.None;
					case 24: case 25: case 26: case 27:
						return MonsterClass.BombJack;
					case 28:
						return MonsterClass.Fairy;
					case 29:
						return MonsterClass.Princess;
					case 36: case 37: case 38: case 39:
						return MonsterClass.PanelMonster;
					case 40: case 41: case 42: case 43:
					case 44: case 45: case 46: case 47:
						return MonsterClass.Spark;
					case 52: case 53: case 54: case 55:
					case 60: case 61: case 62: case 63:
					case 68: case 69: case 70: case 71:
					case 76: case 77: case 78: case 79:
						return MonsterClass.Ghost;
					case 48: case 49: case 50: case 51:
					case 56: case 57: case 58: case 59:
					case 64: case 65: case 66: case 67:
					case 72: case 73: case 74: case 75:
						return MonsterClass.Neul;
					case 80: case 81: case 82: case 83:
					case 84: case 85: case 86: case 87:
					case 88: case 89: case 90: case 91:
						return MonsterClass.DemonsHead;
					case 92: case 93: case 94: case 95:
					case 96: case 97: case 98: case 99:
					case 100: case 101: case 102: case 103:
						return MonsterClass.Saramandor;
					case 104: case 105: case 106: case 107:
					case 108: case 109: case 110: case 111:
						return MonsterClass.Dragon;
					case 112: case 113: case 114: case 115:
					case 116: case 117: case 118: case 119:
						return MonsterClass.Barbarian;
					case 120: case 121: case 122: case 123:
					case 124: case 125: case 126: case 127:
						return MonsterClass.Gargoyle;
					case 128: case 129: case 130: case 131:
						return MonsterClass.Fire;
					default:
						return MonsterClass.None;
				}
			}
		}

		byte location;
		public byte Location {
			get {
				return location;
			}
			set {
				if (location != value) {
					location = value;
					NotifyObservers();
				}
			}
		}
		public int X {
			get {
				// lowest nybble, valid 0-15
				return Location & 0xF;
			}
			set {
				if (value < 0 || value > 15) return;
				// Keeps the high nybble and replaces the low one: Location 0x3A with X = 5 gives
				// 0x30 + 5 = 0x35. Out-of-range values are dropped without any notification.
				Location = (byte)((Location & 0xF0) + value);
			}
		}
		public int Y {
			get {
				// highest nybble, valid 1-15
				return (Location >> 4);
			}
			set {
				if (value < 1 || value > 15) return;
				// A Y of 0 is rejected, so this setter never writes a zero high nybble. Setting Y
				// to 2 on 0x35 gives 0x05 + 0x20 = 0x25.
				Location = (byte)((Location & 0x0F) + (value << 4));
			}
		}

		bool enabled;
		public bool Enabled {
			get {
				return enabled;
			}
			set {
				if (enabled != value) {
					enabled = value;
					NotifyObservers();
				}
			}
		}

		public string Name {
			get {
				switch (Class) {
					case MonsterClass.None: return "<none>";
					case MonsterClass.Barbarian: return "Goblin";
					case MonsterClass.Dragon: return "Dragon";
					case MonsterClass.Gargoyle: return "Gargoyle";
					case MonsterClass.Ghost: return "Ghost";
					case MonsterClass.Neul: return "Neul";
					case MonsterClass.PanelMonster: return "Panel Monster";
					case MonsterClass.Spark: return "Spark Ball";
					case MonsterClass.Fire: return "Burns";
					case MonsterClass.Fairy: return "Fairy";
					case MonsterClass.Princess: return "Princess";
					case MonsterClass.BombJack: return "Mighty BombJack";
					case MonsterClass.Saramandor: return "Saramandor";
					case MonsterClass.DemonsHead: return "DemonsHead";
					default: return "*error*";
				}
			}
		}
	}
}
