/*
 * Keeps an in-memory snapshot of PlayerPrefs values and files as key-to-encoded-string pairs, so
 * they can be written out as text, parsed back, compared with the device and written back to it.
 * Setters read or take a value, encrypt it through FirebaseConstant.TPSCG and stamp its ValueType
 * at position 0 of the encoded text. Getters decrypt the stored text and parse it. ToString emits
 * one "key : value" line per entry, then the revision and timestamp lines, and Parse decrypts a
 * whole blob and rebuilds the dictionary from such lines. CheckChangedValues reports which keys
 * differ from the local PlayerPrefs or files, and Apply writes each tagged entry back to them.
 */
using OdinSerializer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// The state is storage plus the revision and timestamp fields. Getters and setters work on
    /// storage, while HasKey and GetValue go to PlayerPrefs directly.
    /// </summary>
    public class DataSnapshot
    {
        /// <summary>
        /// Reserved keys that carry snapshot metadata. ToString and Apply skip them in their entry
        /// loops, and Parse needs both to be present.
        /// </summary>
        public const string PF_KEY_REVISION = "_CLOUDDATA_REVISION";
        public const string PF_KEY_TIMESTAMP = "_CLOUDDATA_TIMESTAMP";

        /// <summary>
        /// Maps each key to its encoded value: encrypted text with the ValueType tag placed at
        /// position 0 by the setters. Parse replaces the whole dictionary, and setters add or
        /// overwrite single entries.
        /// </summary>
        private Dictionary<string, string> storage = new Dictionary<string, string>();

        /// <summary>
        /// Set by Parse from the reserved entries and written back, encrypted, at the end of
        /// ToString. Nothing else in this class changes them.
        /// </summary>
        public int revision;
        public int timestamp;

        /// <summary>
        /// True for a null or empty dictionary. After a successful Parse it is false, because both
        /// reserved entries are then present.
        /// </summary>
        public bool isEmpty { get { return storage == null || storage.Count == 0; } }

        /// <summary>
        /// Decrypts the whole blob, splits it on '\n' and rebuilds storage. Any line without " : "
        /// empties storage and returns false, and revision and timestamp keep their old values.
        /// Returns true only after both reserved entries are decoded; if one is missing, the
        /// dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public bool Parse(string data)
        {
            // The blob is decrypted as one string before splitting, so the line breaks exist only
            // in the decrypted text.
            string[] lines = DecodeFileContents(data).Split('\n');
            // A fresh dictionary replaces the old one before the loop, so a failed parse leaves an
            // empty snapshot and isEmpty becomes true.
            storage = new Dictionary<string, string>();

            for(int i = 0; i < lines.Length; i++)
            {
                // Only the first " : " splits the line, so a value may itself contain the
                // separator. Example: "a : b : c" gives key "a" and value "b : c".
                int sep = lines[i].IndexOf(" : ");
                if(sep < 0)
                {
                    storage.Clear();
                    return false;
                }

                string key = lines[i].Substring(0, sep);
                // Trimming '\r' lets lines ending in "\r\n", which AppendLine may emit, parse the
                // same as lines ending in '\n'. If a key appears twice, its last value wins.
                string value = lines[i].Substring(sep + 3).TrimEnd('\r');
                storage[key] = value;
            }

            // These lookups run after the loop, so the reserved entries may appear on any line.
            revision = DecodeInt(storage[PF_KEY_REVISION]);
            timestamp = DecodeInt(storage[PF_KEY_TIMESTAMP]);

            return true;
        }

        /// <summary>
        /// Stored values are emitted as they are, because they are already encoded, but revision
        /// and timestamp are re-encrypted from the fields so the output carries their current
        /// values. The timestamp line has no trailing newline. A trailing newline would give
        /// Split('\n') an empty last line with no " : ", and Parse would return false.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            if(storage != null)
            {
                foreach(var entry in storage)
                {
                    // Reserved entries are skipped here and written last from the fields, so each
                    // appears exactly once.
                    if(entry.Key == PF_KEY_REVISION || entry.Key == PF_KEY_TIMESTAMP)
                    {
                        continue;
                    }

                    builder.Append(entry.Key);
                    builder.Append(" : ");
                    builder.Append(entry.Value);
                    builder.AppendLine();
                }
            }

            builder.Append(PF_KEY_REVISION);
            builder.Append(" : ");
            builder.AppendLine(FirebaseConstant.TPSCG.EncryptValue(revision.ToString()));

            builder.Append(PF_KEY_TIMESTAMP);
            builder.Append(" : ");
            builder.Append(FirebaseConstant.TPSCG.EncryptValue(timestamp.ToString()));

            return builder.ToString();
        }

        /// <summary>
        /// Describes one value for CheckChangedValues: the PlayerPrefs key or file path, which
        /// comparison branch to use, and a flag that is passed on to LoadFileContents for files.
        /// </summary>
        public class Item
        {
            public string key;
            public ValueType type;
            public bool isEncrypted;
        }

        /// <summary>
        /// The numeric values are what the setters stamp at position 0 of an encoded value and what
        /// Apply casts back to a type. Unknown is 0, which Apply treats as untagged and skips.
        /// Reordering the members would change the tag of data that is already stored.
        /// </summary>
        public enum ValueType
        {
            Unknown = 0, 
            Float, 
            Int, 
            Bool, 
            String, 
            FloatArray, 
            IntArray, 
            BoolArray, 
            StringArray, 
            File
        }

        /// <summary>
        /// Returns the keys, in input order, whose snapshot value differs from the local value or
        /// has no local value. Every listed key must exist in storage, or the getter throws
        /// KeyNotFoundException. Items of type Unknown are never reported.
        /// </summary>
        public List<string> CheckChangedValues(List<Item> keys)
        {
            List<string> items = new List<string>();

            for(int i = 0; i < keys.Count; i++)
            {
                switch(keys[i].type)
                {
                    case ValueType.Float:
                        {
                            float val = GetFloat(keys[i].key);
                            // NaN is the marker for a missing PlayerPrefs entry. NaN never equals
                            // anything, so the explicit IsNaN check is what catches the missing
                            // case.
                            float newVal = PlayerPrefs.GetFloat(keys[i].key, float.NaN);

                            if(float.IsNaN(newVal) || val != newVal)
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                    case ValueType.Int:
                        {
                            Debug.Log("Key " + keys[i].key);
                            int val = GetInt(keys[i].key);
                            // int.MinValue doubles as the missing marker, so a local value of
                            // exactly int.MinValue is also reported as changed.
                            int newVal = PlayerPrefs.GetInt(keys[i].key, int.MinValue);

                            if(newVal == int.MinValue || val != newVal)
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                    case ValueType.Bool:
                        {
                            bool val = GetBool(keys[i].key);
                            // Bools are stored locally as ints. -1 means missing, and any positive
                            // int counts as true. Example: a snapshot value of true and a local
                            // value of 2 compare equal.
                            int newVal = PlayerPrefs.GetInt(keys[i].key, -1);

                            if(newVal == -1 || val != (newVal > 0))
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                    case ValueType.String:
                        {
                            Debug.Log("Compare keys: " + keys[i].key);
                            string val = GetString(keys[i].key);
                            // The literal "NaN" is the missing marker, so a local string equal to
                            // "NaN" is reported as changed.
                            string newVal = PlayerPrefs.GetString(keys[i].key, "NaN");

                            if(newVal == "NaN" || val != newVal)
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                    case ValueType.FloatArray:
                        {
                            float[] val = GetFloatArray(keys[i].key);
                            // A missing key yields an empty array. The snapshot array always has
                            // at least one element, because Split never returns an empty array, so
                            // a missing key is always reported.
                            string[] vals = PlayerPrefs.HasKey(keys[i].key) ? PlayerPrefs.GetString(keys[i].key).Split(InternalConstant.SEP_ARR) : new string[] { };
                            bool isEqual = false;
                            float newVal;

                            // Arrays of different lengths count as changed without any parsing.
                            // With equal lengths, the first unequal element ends the scan.
                            // float.Parse throws on any local element it cannot read.
                            if(val.Length == vals.Length)
                            {
                                isEqual = true;

                                for(int j = 0; j < val.Length; j++)
                                {
                                    newVal = float.Parse(vals[j]);

                                    if(val[j] != newVal)
                                    {
                                        isEqual = false;
                                        break;
                                    }
                                }
                            }

                            if(!isEqual)
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                    case ValueType.IntArray:
                        {
                            int[] val = GetIntArray(keys[i].key);
                            string[] vals = PlayerPrefs.HasKey(keys[i].key) ? PlayerPrefs.GetString(keys[i].key).Split(InternalConstant.SEP_ARR) : new string[] { };
                            bool isEqual = false;
                            int newVal;

                            if(val.Length == vals.Length)
                            {
                                isEqual = true;

                                for(int j = 0; j < val.Length; j++)
                                {
                                    // int.Parse throws FormatException on a local element that is
                                    // not an integer, which ends the whole check.
                                    newVal = int.Parse(vals[j]);

                                    if(val[j] != newVal)
                                    {
                                        isEqual = false;
                                        break;
                                    }
                                }
                            }

                            if(!isEqual)
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                    case ValueType.BoolArray:
                        {
                            bool[] val = GetBoolArray(keys[i].key);
                            string[] vals = PlayerPrefs.HasKey(keys[i].key) ? PlayerPrefs.GetString(keys[i].key).Split(InternalConstant.SEP_ARR) : new string[] { };
                            bool isEqual = false;
                            bool newVal;

                            if(val.Length == vals.Length)
                            {
                                isEqual = true;

                                for(int j = 0; j < val.Length; j++)
                                {
                                    // bool.Parse accepts "True" or "False" in any letter case,
                                    // which is the form string.Join produces from a bool array in
                                    // Apply.
                                    newVal = bool.Parse(vals[j]);

                                    if(val[j] != newVal)
                                    {
                                        isEqual = false;
                                        break;
                                    }
                                }
                            }

                            if(!isEqual)
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                    case ValueType.StringArray:
                        {
                            string[] val = GetStringArray(keys[i].key);
                            string[] vals = PlayerPrefs.HasKey(keys[i].key) ? PlayerPrefs.GetString(keys[i].key).Split(InternalConstant.SEP_ARR) : new string[] { };
                            bool isEqual = false;
                            string newVal;

                            if(val.Length == vals.Length)
                            {
                                isEqual = true;

                                for(int j = 0; j < val.Length; j++)
                                {
                                    // Elements are compared as plain strings, so the comparison is
                                    // case-sensitive and exact.
                                    newVal = vals[j];

                                    if(val[j] != newVal)
                                    {
                                        isEqual = false;
                                        break;
                                    }
                                }
                            }

                            if(!isEqual)
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                    case ValueType.File:
                        {
                            string val = GetFileContents(keys[i].key);
                            // Files are compared by their whole contents as loaded from persistent
                            // data, with the item's flag passed along.
                            string newVal = LoadFileContents(keys[i].key, keys[i].isEncrypted);

                            if(val != newVal)
                            {
                                items.Add(keys[i].key);
                            }
                        }
                        break;
                }
            }

            return items;
        }

        /// <summary>
        /// Writes every tagged entry from storage into PlayerPrefs or a file, taking the type from
        /// the first character of the stored value. Reserved keys and entries whose first character
        /// reports byte 0 are skipped. Array values are joined with SEP_ARR as plain decoded text.
        /// </summary>
        public void Apply()
        {
            // The loop runs over a copy of the key set, not over the dictionary itself.
            HashSet<string> keys = new HashSet<string>(storage.Keys);

            foreach(string key in keys)
            {
                // The tag check reads position 0, so a stored empty value, such as one parsed from
                // the line "key : ", throws IndexOutOfRangeException here.
                if(key == PF_KEY_REVISION || key == PF_KEY_TIMESTAMP || StringExtension.GetByte(storage[key][0]) == 0)
                {
                    continue;
                }

                // The tag byte is cast straight to ValueType. A byte above 9 matches no case, so
                // the entry is skipped without any message.
                ValueType type = (ValueType)StringExtension.GetByte(storage[key][0]);
                Debug.Log("Apply: " + key + " - " + type + " - Encrypted: " + (StringExtension.GetByte(storage[key][0]) == 1));

                switch(type)
                {
                    case ValueType.Float:
                        PlayerPrefs.SetFloat(key, GetFloat(key));
                        break;
                    case ValueType.Int:
                        PlayerPrefs.SetInt(key, GetInt(key));
                        break;
                    case ValueType.Bool:
                        PlayerPrefs.SetInt(key, GetBool(key) ? 1 : 0);
                        break;
                    case ValueType.String:
                        PlayerPrefs.SetString(key, GetString(key));
                        break;
                    case ValueType.FloatArray:
                        PlayerPrefs.SetString(key, string.Join(InternalConstant.SEP_ARR, GetFloatArray(key)));
                        break;
                    case ValueType.IntArray:
                        PlayerPrefs.SetString(key, string.Join(InternalConstant.SEP_ARR, GetIntArray(key)));
                        break;
                    case ValueType.BoolArray:
                        PlayerPrefs.SetString(key, string.Join(InternalConstant.SEP_ARR, GetBoolArray(key)));
                        break;
                    case ValueType.StringArray:
                        PlayerPrefs.SetString(key, string.Join(InternalConstant.SEP_ARR, GetStringArray(key)));
                        break;
                    case ValueType.File:
                        // File entries are always saved with the encrypted flag set, and the save
                        // goes through ObscuredFile.SaveToFileAsync.
                        SaveFileContents(key, GetFileContents(key), true);
                        break;
                }
            }
        }

        /// <summary>
        /// HasKey and GetValue both read PlayerPrefs, not the snapshot, so they can disagree with
        /// the storage-backed getters below.
        /// </summary>
        public bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public string GetValue(string key)
        {
            return PlayerPrefs.GetString(key);
        }

        // Decoding methods
        private string DecodeString(string value)
        {
            // Decryption uses the shared FirebaseConstant.TPSCG instance, the same one the setters
            // and ToString encrypt with.
            return FirebaseConstant.TPSCG.DecryptValue(value);
        }

        private int DecodeInt(string value)
        {
            return int.Parse(FirebaseConstant.TPSCG.DecryptValue(value));
        }

        private float DecodeFloat(string value)
        {
            // float.Parse here and float.ToString in SetFloat both use the current culture.
            return float.Parse(FirebaseConstant.TPSCG.DecryptValue(value));
        }

        private bool DecodeBool(string value)
        {
            return bool.Parse(FirebaseConstant.TPSCG.DecryptValue(value));
        }

        /// <summary>
        /// Splits on SEP_ARR first and then decrypts each piece separately, so the separator must
        /// not occur inside an encrypted element. An empty input yields one empty element.
        /// </summary>
        private string[] DecodeStringArray(string value)
        {
            string[] values = value.Split(InternalConstant.SEP_ARR);

            for(int i = 0; i < values.Length; i++)
            {
                values[i] = DecodeString(values[i]);
            }

            return values;
        }

        /// <summary>
        /// Each piece is decrypted and then parsed. A single unreadable element throws, and no
        /// array is returned.
        /// </summary>
        private int[] DecodeIntArray(string value)
        {
            string[] values = value.Split(InternalConstant.SEP_ARR);
            int[] ints = new int[values.Length];

            for(int i = 0; i < values.Length; i++)
            {
                ints[i] = DecodeInt(values[i]);
            }

            return ints;
        }

        private float[] DecodeFloatArray(string value)
        {
            string[] values = value.Split(InternalConstant.SEP_ARR);
            float[] floats = new float[values.Length];

            for(int i = 0; i < values.Length; i++)
            {
                floats[i] = DecodeFloat(values[i]);
            }

            return floats;
        }

        private bool[] DecodeBoolArray(string value)
        {
            string[] values = value.Split(InternalConstant.SEP_ARR);
            bool[] bools = new bool[values.Length];

            for(int i = 0; i < values.Length; i++)
            {
                bools[i] = DecodeBool(values[i]);
            }

            return bools;
        }

        /// <summary>
        /// This is the same decryption as DecodeString. Parse also uses it to decrypt the whole
        /// serialized blob.
        /// </summary>
        private string DecodeFileContents(string value)
        {
            return FirebaseConstant.TPSCG.DecryptValue(value);
        }

        // Getter methods
        public string GetString(string key)
        {
            // Every getter indexes storage directly, so a key that is not in the snapshot throws
            // KeyNotFoundException instead of returning a default.
            return DecodeString(storage[key]);
        }

        public int GetInt(string key)
        {
            return DecodeInt(storage[key]);
        }

        public float GetFloat(string key)
        {
            return DecodeFloat(storage[key]);
        }

        public bool GetBool(string key)
        {
            return DecodeBool(storage[key]);
        }

        public string[] GetStringArray(string key)
        {
            return DecodeStringArray(storage[key]);
        }

        public int[] GetIntArray(string key)
        {
            return DecodeIntArray(storage[key]);
        }

        public float[] GetFloatArray(string key)
        {
            return DecodeFloatArray(storage[key]);
        }

        public bool[] GetBoolArray(string key)
        {
            return DecodeBoolArray(storage[key]);
        }

        public string GetFileContents(string key)
        {
            return DecodeFileContents(storage[key]);
        }

        // Setter methods
        public bool SetString(string key, bool isEncrypted = true)
        {
            // The overloads without a value copy the current PlayerPrefs value into the snapshot.
            // A missing PlayerPrefs key gives that key's empty default.
            return SetString(key, PlayerPrefs.GetString(key), isEncrypted);
        }

        /// <summary>
        /// Encrypts the value, tags it as String and stores or replaces the entry. Returns true
        /// when the value differs from what PlayerPrefs currently holds, so the caller learns
        /// whether the snapshot now diverges from the device.
        /// </summary>
        public bool SetString(string key, string value, bool isEncrypted = true)
        {
            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(value);
            // ChangeByte is given the tag and index 0. Apply later reads the first character back
            // to choose the PlayerPrefs setter.
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.String, 0);

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            return PlayerPrefs.GetString(key) != value;
        }

        public bool SetInt(string key, bool isEncrypted = true)
        {
            return SetInt(key, PlayerPrefs.GetInt(key), isEncrypted);
        }

        public bool SetInt(string key, int value, bool isEncrypted = true)
        {
            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(value.ToString());
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.Int, 0);

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            // PlayerPrefs.GetInt returns 0 for a missing key, so setting 0 on a missing key
            // reports no change.
            return PlayerPrefs.GetInt(key) != value;
        }

        public bool SetFloat(string key, bool isEncrypted = true)
        {
            return SetFloat(key, PlayerPrefs.GetFloat(key), isEncrypted);
        }

        public bool SetFloat(string key, float value, bool isEncrypted = true)
        {
            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(value.ToString());
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.Float, 0);

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            return PlayerPrefs.GetFloat(key) != value;
        }

        public bool SetBool(string key, bool isEncrypted = true)
        {
            // Only a stored int of exactly 1 reads as true here, while CheckChangedValues counts
            // any positive int as true.
            return SetBool(key, PlayerPrefs.GetInt(key) == 1, isEncrypted);
        }

        public bool SetBool(string key, bool value, bool isEncrypted = true)
        {
            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(value.ToString());
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.Bool, 0);

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            // Returns true unless PlayerPrefs holds exactly 1 when value is true, or exactly 0
            // when value is false.
            return PlayerPrefs.GetInt(key) != (value ? 1 : 0);
        }

        public bool SetStringArray(string key)
        {
            return SetStringArray(key, PlayerPrefs.GetString(key).Split(InternalConstant.SEP_ARR));
        }

        /// <summary>
        /// Encrypts and tags only the first element. Later elements are appended after SEP_ARR,
        /// encrypted unless they are empty or start with a zero character, in which case they are
        /// kept raw. An empty array throws at value[0]. The return value compares the PlayerPrefs
        /// string with the plain joined elements.
        /// </summary>
        public bool SetStringArray(string key, string[] value)
        {
            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(value[0]);
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.StringArray, 0);

            for(int i = 1; i < value.Length; i++)
            {
                if(value[i].Length == 0 || ((byte)value[i][0]) == 0)
                {
                    encodedValue += InternalConstant.SEP_ARR + value[i];
                }
                else
                {
                    encodedValue += InternalConstant.SEP_ARR + FirebaseConstant.TPSCG.EncryptValue(value[i]);
                }
            }

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            return PlayerPrefs.GetString(key) != string.Join(InternalConstant.SEP_ARR, value);
        }

        public bool SetIntArray(string key)
        {
            // The PlayerPrefs string goes through DecodeIntArray, so each element is decrypted
            // before int.Parse.
            return SetIntArray(key, DecodeIntArray(PlayerPrefs.GetString(key)));
        }

        /// <summary>
        /// Converts each int to text and then encodes the array like SetStringArray, except that an
        /// element is kept raw when its low byte is zero. Example: {5, 0, 256} stores element 0
        /// encrypted and tagged, "0" raw because (byte)0 is 0, and "256" raw because (byte)256 is
        /// 0.
        /// </summary>
        public bool SetIntArray(string key, int[] value)
        {
            string[] values = new string[value.Length];

            for(int i = 0; i < value.Length; i++)
            {
                values[i] = value[i].ToString();
            }

            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(values[0]);
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.IntArray, 0);

            for(int i = 1; i < values.Length; i++)
            {
                if(((byte)value[i]) == 0)
                {
                    encodedValue += InternalConstant.SEP_ARR + values[i];
                }
                else
                {
                    encodedValue += InternalConstant.SEP_ARR + FirebaseConstant.TPSCG.EncryptValue(values[i]);
                }
            }

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            return PlayerPrefs.GetString(key) != string.Join(InternalConstant.SEP_ARR, values);
        }

        public bool SetFloatArray(string key)
        {
            return SetFloatArray(key, DecodeFloatArray(PlayerPrefs.GetString(key)));
        }

        /// <summary>
        /// The raw check casts each float to byte, which truncates toward zero. Any element in (-1,
        /// 1), such as 0.5, is therefore kept raw, and other elements after the first are
        /// encrypted.
        /// </summary>
        public bool SetFloatArray(string key, float[] value)
        {
            string[] values = new string[value.Length];

            for(int i = 0; i < value.Length; i++)
            {
                values[i] = value[i].ToString();
            }

            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(values[0]);
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.FloatArray, 0);

            for(int i = 1; i < values.Length; i++)
            {
                if(((byte)value[i]) == 0)
                {
                    encodedValue += InternalConstant.SEP_ARR + values[i];
                }
                else
                {
                    encodedValue += InternalConstant.SEP_ARR + FirebaseConstant.TPSCG.EncryptValue(values[i]);
                }
            }

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            return PlayerPrefs.GetString(key) != string.Join(InternalConstant.SEP_ARR, values);
        }

        public bool SetBoolArray(string key)
        {
            return SetBoolArray(key, DecodeBoolArray(PlayerPrefs.GetString(key)));
        }

        /// <summary>
        /// False elements after the first are kept raw and true ones are encrypted. Example: {true,
        /// false, true} stores element 0 encrypted and tagged, "False" raw and element 2 encrypted.
        /// </summary>
        public bool SetBoolArray(string key, bool[] value)
        {
            string[] values = new string[value.Length];

            for(int i = 0; i < value.Length; i++)
            {
                values[i] = value[i].ToString();
            }

            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(values[0]);
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.BoolArray, 0);

            for(int i = 1; i < values.Length; i++)
            {
                if((value[i] ? 1 : 0) == 0)
                {
                    encodedValue += InternalConstant.SEP_ARR + values[i];
                }
                else
                {
                    encodedValue += InternalConstant.SEP_ARR + FirebaseConstant.TPSCG.EncryptValue(values[i]);
                }
            }

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            return PlayerPrefs.GetString(key) != string.Join(InternalConstant.SEP_ARR, values);
        }

        /// <summary>
        /// Loads the file's current contents and stores them. The return value comes from reloading
        /// the same file, so it reports a change only if the two loads differ.
        /// </summary>
        public bool SetFileContents(string key, bool isEncrypted = true)
        {
            return SetFileContents(key, LoadFileContents(key, isEncrypted), isEncrypted);
        }

        /// <summary>
        /// Encrypts the whole file text and tags it as File. The return value reloads the file from
        /// persistent data and compares it with the given value.
        /// </summary>
        public bool SetFileContents(string key, string value, bool isEncrypted = true)
        {
            string encodedValue = FirebaseConstant.TPSCG.EncryptValue(value);
            StringExtension.ChangeByte(ref encodedValue, (byte)ValueType.File, 0);

            if(storage.ContainsKey(key))
                storage[key] = encodedValue;
            else
                storage.Add(key, encodedValue);

            return LoadFileContents(key, isEncrypted) != value;
        }

        private static string LoadFileContents(string filepath, bool isEncrypted)
        {
            return OdinSerializer.SerializationUtility.DeserializeValue<string>(
                ObscuredFile.LoadObfuscatedBytesFromPersistentData(filepath, DataSerializer.Config), DataFormat.Binary);
        }

        /// <summary>
        /// Builds the absolute path by joining Application.persistentDataPath and the key with "/".
        /// It then writes the Odin binary form of the text through ObscuredFile with the same
        /// config that LoadFileContents reads with.
        /// </summary>
        private static void SaveFileContents(string filepath, string data, bool isEncrypted)
        {
            ObscuredFile.SaveToFileAsync(Application.persistentDataPath + "/" + filepath,
                OdinSerializer.SerializationUtility.SerializeValue(data, DataFormat.Binary), true, null, DataSerializer.Config);
        }
    }
}
