/*
 * Reads and writes the AutoTest settings of a PAT80X-family instrument over a serial link. Each of
 * 20 sequence blocks becomes a tree of three classes holding thirteen setting sets, and
 * StoreSettings turns such a tree back into blocks. The constructor picks one of two byte layouts
 * through Init, which fills the size and offset fields and the m_SettingSetSize and
 * m_SettingSetOffset tables that every later call indexes. FetchSettings sends one read command
 * per sequence, slices each reply into class blocks and lets GetClassSets build and deserialize
 * the sets; StoreSettings serializes a tree into the same layout and writes each sequence. Set
 * index i names the same set in every per-index table here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest;
namespace FentaTro.PAT80X.AutoTest
{
	internal class SettingFetcherStorerPAT80XAutoTest : ISettingFetcher, IDataFetcher
	{
		/// <summary>
		/// When true, selects the PAT806 layout (207-byte sequences, 66-byte classes, 16-bit flags
		/// per class); otherwise the layout with 107-byte sequences, 34-byte classes and 8-bit
		/// flags is used. Init reads it once.
		/// </summary>
		private bool m_DevicePAT806;

		/// <summary>
		/// After Init this points to one of the two mask tables below; entry i is the bit that
		/// marks set index i as active in a class's content flags.
		/// </summary>
		protected ushort[] m_ActivityFlagMasks;

		protected ISerialPort m_SerialPort;

		protected Query.SimpleQueryDelegate m_Query;

		/// <summary>
		/// Sizes are the byte counts of one set's serialized data; offsets are relative to the
		/// start of a class block, not of the sequence.
		/// </summary>
		protected int RLN_SETTING_SET_SIZE;

		protected int RPE_SETTING_SET_SIZE;

		protected int RISO_SETTING_SET_SIZE;

		protected int RISO3x_SETTING_SET_SIZE;

		protected int ISUB_SETTING_SET_SIZE;

		protected int IPE_SETTING_SET_SIZE;

		protected int IDELTA_SETTING_SET_SIZE;

		protected int IT_SETTING_SET_SIZE;

		protected int IL_SETTING_SET_SIZE;

		protected int IP_SETTING_SET_SIZE;

		protected int UR_SETTING_SET_SIZE;

		protected int UP_SETTING_SET_SIZE;

		protected int POWER_SETTING_SET_SIZE;

		protected int RLN_SETTING_SET_OFFSET;

		protected int RPE_SETTING_SET_OFFSET;

		protected int RISO_SETTING_SET_OFFSET;

		protected int RISO3x_SETTING_SET_OFFSET;

		protected int ISUB_SETTING_SET_OFFSET;

		protected int IPE_SETTING_SET_OFFSET;

		protected int IDELTA_SETTING_SET_OFFSET;

		protected int IT_SETTING_SET_OFFSET;

		protected int IL_SETTING_SET_OFFSET;

		protected int IP_SETTING_SET_OFFSET;

		protected int UR_SETTING_SET_OFFSET;

		protected int UP_SETTING_SET_OFFSET;

		protected int POWER_SETTING_SET_OFFSET;

		/// <summary>
		/// StoreSettings builds exactly SEQUENCE_SETTINGS_SIZE - 1 bytes per sequence, and the read
		/// passes SEQUENCE_SETTINGS_SIZE + 2 to the query delegate.
		/// </summary>
		protected int SEQUENCE_SETTINGS_SIZE;

		protected int CLASS_CONTENT_FLAGS_SIZE;

		protected int CLASS_CONTENT_FLAGS_OFFSET;

		protected int CLASS_SETTINGS_SIZE;

		protected int CLASS_I_DATA_OFFSET;

		protected int[] m_SettingSetSize;

		protected int[] m_SettingSetOffset;

		/// <summary>
		/// Set types in set-index order; each needs a public parameterless constructor, because
		/// GetClassSets creates it by reflection.
		/// </summary>
		protected Type[] m_ClassSettingSetType = new Type[13]
		{
			typeof(RLN.SettingSetPAT80XRLN),
			typeof(RPE.SettingSetPAT80XRPE),
			typeof(RISO.SettingSetPAT80XRISO),
			typeof(RISO3x.SettingSetPAT80XRISO3x),
			typeof(ISUB.SettingSetPAT80XISUB),
			typeof(IPE.SettingSetPAT80XIPE),
			typeof(IDELTA.SettingSetPAT80XIDELTA),
			typeof(IT.SettingSetPAT80XIT),
			typeof(IL.SettingSetPAT80XIL),
			typeof(IP.SettingSetPAT80XIP),
			typeof(UR.SettingSetPAT80XUR),
			typeof(UP.SettingSetPAT80XUP),
			typeof(POWER.SettingSetPAT80XPOWER)
		};

		/// <summary>
		/// Serializers by set index, each with a constructor taking the matching set type. Index 0
		/// is null, but it is only used when its size is above zero, and RLN's size is 0 in both
		/// layouts.
		/// </summary>
		protected Type[] m_ClassSettingSetSerializerType = new Type[13]
		{
			null,
			typeof(RPE.SettingSetSerializerPAT80XRPE),
			typeof(RISO.SettingSetSerializerPAT80XRISO),
			typeof(RISO3x.SettingSetSerializerPAT80XRISO3x),
			typeof(ISUB.SettingSetSerializerPAT80XISUB),
			typeof(IPE.SettingSetSerializerPAT80XIPE),
			typeof(IDELTA.SettingSetSerializerPAT80XIDELTA),
			typeof(IT.SettingSetSerializerPAT80XIT),
			typeof(IL.SettingSetSerializerPAT80XIL),
			typeof(IP.SettingSetSerializerPAT80XIP),
			typeof(UR.SettingSetSerializerPAT80XUR),
			typeof(UP.SettingSetSerializerPAT80XUP),
			typeof(POWER.SettingSetSerializerPAT80XPOWER)
		};

		/// <summary>
		/// Masks for the smaller layout. The zero entries belong to the sets GetClassSets skips, so
		/// those sets never read back as active, and every nonzero mask fits in a byte for
		/// StoreSettings.
		/// </summary>
		protected ushort[] m_PAT80XActivityFlagMasks = new ushort[13]
		{
			1,
			2,
			4,
			0,
			8,
			16,
			32,
			64,
			0,
			0,
			0,
			0,
			128
		};

		/// <summary>
		/// Masks for the PAT806 layout, with one distinct bit per set index.
		/// </summary>
		protected ushort[] m_PAT806ActivityFlagMasks = new ushort[13]
		{
			1,
			2,
			4,
			8,
			32,
			64,
			128,
			256,
			512,
			1024,
			2048,
			4096,
			8192
		};

		public SettingFetcherStorerPAT80XAutoTest(ISerialPort serialPort, Query.SimpleQueryDelegate query, bool devicePAT806)
		{
			m_SerialPort = serialPort;
			m_Query = query;
			m_DevicePAT806 = devicePAT806;
			// Must run before any fetch or store, since all layout fields start at zero.
			Init();
		}

		public ITreeNode FetchSettings()
		{
			// A null or one-byte reply for any sequence aborts the whole fetch with null, so a
			// partial tree is never returned.
			TreeNode[] sequences = new TreeNode[20];
			for (int i = 0; i < 20; i++)
			{
				byte[] data = ReadSequenceSettingsData(i + 1);
				if (data != null && data.Length != 1)
				{
					TreeNode[] settingClasses = new TreeNode[3];
					for (int j = 0; j < 3; j++)
					{
						ActivableTreeNode[] classSets = null;
						byte[] classData = new byte[CLASS_SETTINGS_SIZE];
						// Class j starts at CLASS_I_DATA_OFFSET + j * CLASS_SETTINGS_SIZE. For the
						// second class (j = 1) that is 9 + 66 = 75 in the PAT806 layout and 5 + 34
						// = 39 otherwise. These read offsets sit one byte later than the positions
						// StoreSettings builds, so the reply carries one byte ahead of the written
						// block.
						Array.Copy(data, CLASS_I_DATA_OFFSET + j * CLASS_SETTINGS_SIZE, classData, 0, CLASS_SETTINGS_SIZE);
						// The buffer is always two bytes. With the one-byte flag layout the second
						// byte stays zero, so the ushort holds only the 8-bit flags.
						byte[] classContentFlags = new byte[2];
						// PAT806 flags for class j sit at 3 + 2j, the others at 2 + j.
						int sourceIndex = CLASS_CONTENT_FLAGS_OFFSET + j * CLASS_CONTENT_FLAGS_SIZE;
						Array.Copy(data, sourceIndex, classContentFlags, 0, CLASS_CONTENT_FLAGS_SIZE);
						classSets = GetClassSets(classData, BitConverter.ToUInt16(classContentFlags, 0));
						settingClasses[j] = new TreeNode(classSets, "Class " + (j + 1));
					}
					sequences[i] = new TreeNode(settingClasses, "Sequence " + (i + 1));
					continue;
				}
				return null;
			}
			return new TreeNode(sequences, "AutoTest settings");
		}

		/// <summary>
		/// Builds the thirteen-slot set array for one class block. Null data gives an array of
		/// nulls and a one-byte block gives null; sets absent from the smaller layout stay null.
		/// </summary>
		protected ActivableTreeNode[] GetClassSets(byte[] data, ushort classContentFlags)
		{
			ActivableTreeNode[] classSets = new ActivableTreeNode[m_ClassSettingSetType.Length];
			if (data != null)
			{
				if (data.Length == 1)
				{
					return null;
				}
				for (int i = 0; i < m_ClassSettingSetType.Length; i++)
				{
					if (!m_DevicePAT806 && (i == 3 || i == 8 || i == 9 || i == 10 || i == 11))
					{
						continue;
					}
					ConstructorInfo constructor = m_ClassSettingSetType[i].GetConstructor(Type.EmptyTypes);
					// A failed construction is swallowed here, leaving the slot null.
					try
					{
						classSets[i] = (ActivableTreeNode)constructor.Invoke(null);
					}
					catch (Exception)
					{
					}
					int settingSetSize = m_SettingSetSize[i];
					int settingSetOffset = m_SettingSetOffset[i];
					// RLN has size 0 in both layouts, so it is only created and flagged, never
					// deserialized. In the PAT806 layout, for example, ISUB (index 4) reads 4
					// bytes starting at offset 28.
					if (settingSetSize > 0)
					{
						byte[] settingSetData = new byte[settingSetSize];
						Array.Copy(data, settingSetOffset, settingSetData, 0, settingSetSize);
						try
						{
							((IByteSerializer)m_ClassSettingSetSerializerType[i].GetConstructor(new Type[1] { m_ClassSettingSetType[i] }).Invoke(new object[1] { classSets[i] })).Deserialize(settingSetData);
						}
						catch (Exception)
						{
						}
					}
					// Example: PAT806 flags 8194 (0x2002) mark RPE (mask 2) and POWER (mask 8192)
					// active and every other set inactive.
					if ((classContentFlags & m_ActivityFlagMasks[i]) > 0)
					{
						classSets[i].Active = true;
					}
					else
					{
						classSets[i].Active = false;
					}
				}
			}
			return classSets;
		}

		/// <summary>
		/// Returns true only if the root is named "AutoTest settings" and every written sequence is
		/// accepted. Sequences are written in order, and earlier writes are not undone when a later
		/// one fails.
		/// </summary>
		public bool StoreSettings(ITreeNode tree)
		{
			if (((TreeNode)tree).Name == "AutoTest settings")
			{
				int sequenceIndex = 0;
				foreach (ITreeNode childNode in tree.ChildNodes)
				{
					// Sequences without children are skipped without advancing sequenceIndex, so
					// the next sequence takes their device number.
					if (childNode.ChildNodes == null)
					{
						continue;
					}
					List<byte> sequenceData = new List<byte>();
					byte classesWithContent = 0;
					byte[] classContentFlags = new byte[3];
					ushort[] pat806ClassContentFlags = new ushort[3];
					for (int i = 0; i < 3; i++)
					{
						// A missing class is written as zeros and leaves its content flags and its
						// class bit at zero.
						if (i >= childNode.ChildNodes.Length || childNode.ChildNodes[i] == null)
						{
							sequenceData.AddRange(new byte[CLASS_SETTINGS_SIZE]);
							continue;
						}
						ITreeNode settingClass = childNode.ChildNodes[i];
						List<byte> classData = new List<byte>();
						for (int j = 0; j < m_ClassSettingSetType.Length; j++)
						{
							// A missing set still fills its slot with zeros so that later offsets
							// stay aligned.
							if (j >= settingClass.ChildNodes.Length || settingClass.ChildNodes[j] == null)
							{
								if (m_SettingSetSize[j] > 0)
								{
									classData.AddRange(new byte[m_SettingSetSize[j]]);
								}
								continue;
							}
							TreeNode settingSet = (TreeNode)settingClass.ChildNodes[j];
							if (m_SettingSetSize[j] > 0)
							{
								ConstructorInfo constructor = m_ClassSettingSetSerializerType[j].GetConstructor(new Type[1] { m_ClassSettingSetType[j] });
								classData.AddRange(((IByteSerializer)constructor.Invoke(new object[1] { settingSet })).Serialize());
							}
							// Active sets OR their mask into the flags of class i; in the smaller
							// layout the masks reach at most 128, so the byte cast keeps them
							// whole.
							if (((ActivableTreeNode)settingSet).Active)
							{
								if (m_DevicePAT806)
								{
									pat806ClassContentFlags[i] |= m_ActivityFlagMasks[j];
								}
								else
								{
									classContentFlags[i] |= (byte)m_ActivityFlagMasks[j];
								}
							}
						}
						// Each 64- or 32-byte class body must grow by exactly two bytes here to
						// give the 66 or 34 bytes per class that the final length check needs.
						sequenceData.AddRange(Crc.Add(classData.ToArray()));
						if (m_DevicePAT806)
						{
							if (pat806ClassContentFlags[i] > 0)
							{
								// Bit i marks class i as having any active set: if only the first
								// and third classes have one, the byte is 0b101 = 5.
								classesWithContent |= (byte)(1 << i);
							}
						}
						else if (classContentFlags[i] > 0)
						{
							classesWithContent |= (byte)(1 << i);
						}
					}
					// The header goes in front once the class bodies are built: byte 0 holds the
					// class bits, then PAT806 adds a zero byte and three 16-bit flag words at 2, 4
					// and 6 in BitConverter byte order, while the other layout adds three flag
					// bytes at 1 to 3. Totals: 8 + 3 * 66 = 206 and 4 + 3 * 34 = 106.
					sequenceData.Insert(0, classesWithContent);
					if (m_DevicePAT806)
					{
						sequenceData.Insert(1, 0);
						byte[] flags = BitConverter.GetBytes(pat806ClassContentFlags[0]);
						sequenceData.InsertRange(2, flags);
						flags = BitConverter.GetBytes(pat806ClassContentFlags[1]);
						sequenceData.InsertRange(4, flags);
						flags = BitConverter.GetBytes(pat806ClassContentFlags[2]);
						sequenceData.InsertRange(6, flags);
					}
					else
					{
						sequenceData.InsertRange(1, classContentFlags);
					}
					// Any other length means some set serialized to the wrong size; this sequence
					// is not written and the store stops with false.
					if (sequenceData.Count == SEQUENCE_SETTINGS_SIZE - 1)
					{
						byte[] answer = WriteSequenceSettingsData(sequenceIndex + 1, sequenceData.ToArray());
						// A null reply, or one whose first byte is 33, stops the store with false.
						if (answer != null && answer[0] != 33)
						{
							sequenceIndex++;
							continue;
						}
						return false;
					}
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sends 'Q' and the one-byte sequence number (1 to 20 from FetchSettings) with Crc.Add
		/// applied, passing 3 and SEQUENCE_SETTINGS_SIZE + 2 as the delegate's int array; the reply
		/// is returned unchanged.
		/// </summary>
		protected byte[] ReadSequenceSettingsData(int sequenceNumber)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			binaryWriter.Write((byte)'Q');
			binaryWriter.Write((byte)sequenceNumber);
			byte[] data = memoryStream.ToArray();
			return m_Query(m_SerialPort, Crc.Add(data), new int[2]
			{
				3,
				SEQUENCE_SETTINGS_SIZE + 2
			}, true);
		}

		/// <summary>
		/// Sends 'q', the sequence number and the header-plus-classes block, with Crc.Add applied
		/// to the whole command; 3 is the only value in the int array.
		/// </summary>
		protected byte[] WriteSequenceSettingsData(int sequenceNumber, byte[] data)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			binaryWriter.Write((byte)'q');
			binaryWriter.Write((byte)sequenceNumber);
			binaryWriter.Write(data);
			byte[] commandData = memoryStream.ToArray();
			return m_Query(m_SerialPort, Crc.Add(commandData), new int[1] { 3 }, true);
		}

		/// <summary>
		/// Fills the layout fields for the chosen device, then copies them into the per-index
		/// tables. Each offset follows the previous set: PAT806 gives RPE 0, RISO 6, RISO3x 12,
		/// ISUB 28 and so on up to POWER 60, ending at 64 bytes; the other layout gives RPE 0, RISO
		/// 6, ISUB 12, IPE 16, IDELTA 20, IT 24 and POWER 28, ending at 32.
		/// </summary>
		protected void Init()
		{
			if (m_DevicePAT806)
			{
				SEQUENCE_SETTINGS_SIZE = 207;
				CLASS_CONTENT_FLAGS_SIZE = 2;
				CLASS_CONTENT_FLAGS_OFFSET = 3;
				CLASS_I_DATA_OFFSET = 9;
				CLASS_SETTINGS_SIZE = 66;
				m_ActivityFlagMasks = m_PAT806ActivityFlagMasks;
				RLN_SETTING_SET_SIZE = 0;
				RPE_SETTING_SET_SIZE = 6;
				RISO_SETTING_SET_SIZE = 6;
				RISO3x_SETTING_SET_SIZE = 16;
				ISUB_SETTING_SET_SIZE = 4;
				IPE_SETTING_SET_SIZE = 4;
				IDELTA_SETTING_SET_SIZE = 4;
				IT_SETTING_SET_SIZE = 4;
				IL_SETTING_SET_SIZE = 4;
				IP_SETTING_SET_SIZE = 4;
				UR_SETTING_SET_SIZE = 4;
				UP_SETTING_SET_SIZE = 4;
				POWER_SETTING_SET_SIZE = 4;
				RLN_SETTING_SET_OFFSET = 0;
				RPE_SETTING_SET_OFFSET = 0;
				RISO_SETTING_SET_OFFSET = RPE_SETTING_SET_OFFSET + RPE_SETTING_SET_SIZE;
				RISO3x_SETTING_SET_OFFSET = RISO_SETTING_SET_OFFSET + RISO_SETTING_SET_SIZE;
				ISUB_SETTING_SET_OFFSET = RISO3x_SETTING_SET_OFFSET + RISO3x_SETTING_SET_SIZE;
				IPE_SETTING_SET_OFFSET = ISUB_SETTING_SET_OFFSET + ISUB_SETTING_SET_SIZE;
				IDELTA_SETTING_SET_OFFSET = IPE_SETTING_SET_OFFSET + IPE_SETTING_SET_SIZE;
				IT_SETTING_SET_OFFSET = IDELTA_SETTING_SET_OFFSET + IDELTA_SETTING_SET_SIZE;
				IL_SETTING_SET_OFFSET = IT_SETTING_SET_OFFSET + IT_SETTING_SET_SIZE;
				IP_SETTING_SET_OFFSET = IL_SETTING_SET_OFFSET + IL_SETTING_SET_SIZE;
				UR_SETTING_SET_OFFSET = IP_SETTING_SET_OFFSET + IP_SETTING_SET_SIZE;
				UP_SETTING_SET_OFFSET = UR_SETTING_SET_OFFSET + UR_SETTING_SET_SIZE;
				POWER_SETTING_SET_OFFSET = UP_SETTING_SET_OFFSET + UP_SETTING_SET_SIZE;
			}
			else
			{
				SEQUENCE_SETTINGS_SIZE = 107;
				CLASS_CONTENT_FLAGS_SIZE = 1;
				CLASS_CONTENT_FLAGS_OFFSET = 2;
				CLASS_I_DATA_OFFSET = 5;
				CLASS_SETTINGS_SIZE = 34;
				m_ActivityFlagMasks = m_PAT80XActivityFlagMasks;
				RLN_SETTING_SET_SIZE = 0;
				RPE_SETTING_SET_SIZE = 6;
				RISO_SETTING_SET_SIZE = 6;
				ISUB_SETTING_SET_SIZE = 4;
				IPE_SETTING_SET_SIZE = 4;
				IDELTA_SETTING_SET_SIZE = 4;
				IT_SETTING_SET_SIZE = 4;
				POWER_SETTING_SET_SIZE = 4;
				// Sets missing from this layout get size and offset 0, so StoreSettings emits no
				// bytes for them.
				RISO3x_SETTING_SET_SIZE = (IL_SETTING_SET_SIZE = (UR_SETTING_SET_SIZE = (UP_SETTING_SET_SIZE = 0)));
				RLN_SETTING_SET_OFFSET = 0;
				RPE_SETTING_SET_OFFSET = 0;
				RISO_SETTING_SET_OFFSET = RPE_SETTING_SET_OFFSET + RPE_SETTING_SET_SIZE;
				ISUB_SETTING_SET_OFFSET = RISO_SETTING_SET_OFFSET + RISO_SETTING_SET_SIZE;
				IPE_SETTING_SET_OFFSET = ISUB_SETTING_SET_OFFSET + ISUB_SETTING_SET_SIZE;
				IDELTA_SETTING_SET_OFFSET = IPE_SETTING_SET_OFFSET + IPE_SETTING_SET_SIZE;
				IT_SETTING_SET_OFFSET = IDELTA_SETTING_SET_OFFSET + IDELTA_SETTING_SET_SIZE;
				POWER_SETTING_SET_OFFSET = IT_SETTING_SET_OFFSET + IT_SETTING_SET_SIZE;
				RISO3x_SETTING_SET_OFFSET = (IL_SETTING_SET_OFFSET = (UR_SETTING_SET_OFFSET = (UP_SETTING_SET_OFFSET = 0)));
			}
			// The order here must match m_ClassSettingSetType, since both are indexed by the same
			// set index.
			m_SettingSetSize = new int[13]
			{
				RLN_SETTING_SET_SIZE,
				RPE_SETTING_SET_SIZE,
				RISO_SETTING_SET_SIZE,
				RISO3x_SETTING_SET_SIZE,
				ISUB_SETTING_SET_SIZE,
				IPE_SETTING_SET_SIZE,
				IDELTA_SETTING_SET_SIZE,
				IT_SETTING_SET_SIZE,
				IL_SETTING_SET_SIZE,
				IP_SETTING_SET_SIZE,
				UR_SETTING_SET_SIZE,
				UP_SETTING_SET_SIZE,
				POWER_SETTING_SET_SIZE
			};
			m_SettingSetOffset = new int[13]
			{
				RLN_SETTING_SET_OFFSET,
				RPE_SETTING_SET_OFFSET,
				RISO_SETTING_SET_OFFSET,
				RISO3x_SETTING_SET_OFFSET,
				ISUB_SETTING_SET_OFFSET,
				IPE_SETTING_SET_OFFSET,
				IDELTA_SETTING_SET_OFFSET,
				IT_SETTING_SET_OFFSET,
				IL_SETTING_SET_OFFSET,
				IP_SETTING_SET_OFFSET,
				UR_SETTING_SET_OFFSET,
				UP_SETTING_SET_OFFSET,
				POWER_SETTING_SET_OFFSET
			};
		}
	}
}
