/*
 * Remaps raw controller inputs onto named pad controls, stores that mapping, and answers later
 * input queries through it. Awake loads a JSON mapping from Application.persistentDataPath. Each
 * frame, Update samples axes A01–A15 and buttons B00–B24 and keeps the previous frame's readings
 * beside them. While a pad control is selected through OnClick, Update watches for a single
 * changed input and writes its name and direction into the mapping. IfDown, IfNotSet, GetValue and
 * the calibration and boost members read or edit that same mapping object. OnInitialize records
 * axis centres, OnSave writes the mapping back to the file, and OnDelete removes the file.
 */
using UnityEngine;
using HidControllerSetting;
using System.Linq;

using UnityEngine.Profiling;
using UnityEngine.UI;

namespace HidControllerSetting
{
	/// <summary>
	/// 外部からの参照はHidController経由で。
	/// </summary>
	public class HidControllerSetting : MonoBehaviour
	{
		#region シングルトン
		/// <summary>
		/// Each Awake overwrites this field, so if several of these components exist, Instance
		/// returns whichever one woke last.
		/// </summary>
		protected static HidControllerSetting instance_ = null;
		public static HidControllerSetting Instance
		{
			get { return HidControllerSetting.instance_; }
		}
		#endregion // シングルトン

		/// <summary>
		/// Joined with Application.persistentDataPath in Awake, OnSave and OnDelete, so loading,
		/// saving and deleting all use the same file.
		/// </summary>
		private const string MappingFileName_ = "HidMapping.json";
		private HidMappingData hidMappingData_ = null;

		/// <summary>
		/// Indices 1..15 hold this frame's A01..A15 readings, and indices 17..31 hold the previous
		/// frame's readings at i + AxisMax + 1. For example, A03 is kept at 3 and its previous
		/// value at 19; Update never writes indices 0 and 16.
		/// </summary>
		private float[] axisValue_ = new float[32];
		/// <summary>
		/// Indices 0..24 hold this frame's B00..B24 states, and indices 25..49 hold the previous
		/// frame's states. For example, B07 is kept at 7 and its previous state at 32.
		/// </summary>
		private bool[] buttonValue_ = new bool[50];

		private const int AxisMax = 15;
		private const int ButtonMax = 25;

		/// <summary>
		/// One latch flag per input: indices 1..15 are axes A01..A15, and index AxisMax + 1 + i is
		/// button Bi, so B00 is at 16 and B24 at 40. Update's loops never use index 0.
		/// </summary>
		private bool[] checked_ = new bool[AxisMax + ButtonMax + 1];


		/// <summary>
		/// Splits a "Group/Direction" name and maps it to a pad control. Matching is exact and
		/// case-sensitive, and any name without exactly one '/' or with an unknown pair gives None.
		/// For example, "Throttle/ZL" gives ButtonZl, while "Pad/Button" gives None because the Pad
		/// group has no Button entry.
		/// </summary>
		private HidControllerBase<HidController>.PadNameEnum StringToPadNameEnum(string buttonName)
		{
			string[] target = buttonName.Split('/');
			if (target.Length != 2)
			{
				return HidControllerBase<HidController>.PadNameEnum.None;
			}

			switch (target[0])
			{
				case "LeftStick":
					switch (target[1])
					{
						case "Up": return HidControllerBase<HidController>.PadNameEnum.LeftAxisUp;
						case "Left": return HidControllerBase<HidController>.PadNameEnum.LeftAxisLeft;
						case "Right": return HidControllerBase<HidController>.PadNameEnum.LeftAxisRight;
						case "Down": return HidControllerBase<HidController>.PadNameEnum.LeftAxisDown;
						case "Button": return HidControllerBase<HidController>.PadNameEnum.LeftAxisButton;
					}
					break;

				case "Pad":
					switch(target[1])
					{
						case "Up": return HidControllerBase<HidController>.PadNameEnum.LeftPadUp;
						case "Left": return HidControllerBase<HidController>.PadNameEnum.LeftPadLeft;
						case "Right": return HidControllerBase<HidController>.PadNameEnum.LeftPadRight;
						case "Down": return HidControllerBase<HidController>.PadNameEnum.LeftPadDown;
					}
					break;

				case "RightStick":
					switch (target[1])
					{
						case "Up": return HidControllerBase<HidController>.PadNameEnum.RightAxisUp;
						case "Left": return HidControllerBase<HidController>.PadNameEnum.RightAxisLeft;
						case "Right": return HidControllerBase<HidController>.PadNameEnum.RightAxisRight;
						case "Down": return HidControllerBase<HidController>.PadNameEnum.RightAxisDown;
						case "Button": return HidControllerBase<HidController>.PadNameEnum.RightAxisButton;
					}
					break;

				case "RightButtons":
					switch (target[1])
					{
						case "Up": return HidControllerBase<HidController>.PadNameEnum.ButtonUp;
						case "Left": return HidControllerBase<HidController>.PadNameEnum.ButtonLeft;
						case "Right": return HidControllerBase<HidController>.PadNameEnum.ButtonRight;
						case "Down": return HidControllerBase<HidController>.PadNameEnum.ButtonDown;
					}
					break;

				// L(1ボタン) L(2ボタン) R(1ボタン) R(2ボタン)
				case "Throttle":
					switch (target[1])
					{
						case "L": return HidControllerBase<HidController>.PadNameEnum.ButtonL;
						case "R": return HidControllerBase<HidController>.PadNameEnum.ButtonR;
						case "ZL": return HidControllerBase<HidController>.PadNameEnum.ButtonZl;
						case "ZR": return HidControllerBase<HidController>.PadNameEnum.ButtonZr;
					}
					break;

				case "CenterButtons":
					switch (target[1])
					{
						case "Select": return HidControllerBase<HidController>.PadNameEnum.ButtonSelect;
						case "Start": return HidControllerBase<HidController>.PadNameEnum.ButtonStart;
					}
					break;
			}

			return HidControllerBase<HidController>.PadNameEnum.None;
		}

		/// <summary>
		/// Becomes true when Awake parses an existing mapping file or when OnInitialize runs;
		/// otherwise it stays false.
		/// </summary>
		public bool IsInitialized
		{
			get
			{
				return this.isInitialized_;
			}
		}
		private bool isInitialized_ = false;

		// Save忘れでロードの挙動が変とかないように
		public bool IsDarty
		{
			get
			{
				return this.isDarty_;
			}
		}
		/// <summary>
		/// Set only when Update commits a captured input, and cleared by OnSave and OnDelete.
		/// Calibration and boost edits leave it unchanged.
		/// </summary>
		private bool isDarty_ = false;
		/// <summary>
		/// None means no capture is running; any other value is the control that Update will write
		/// the next captured input to.
		/// </summary>
		private HidControllerBase<HidController>.PadNameEnum selectedPadName_ = HidControllerBase<HidController>.PadNameEnum.None;
		/// <summary>
		/// Candidate inputs for the running capture, keyed by input name. Axes store +1 or -1 for
		/// the direction moved from centre, and buttons always store 1.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, float> selectedData_ = new System.Collections.Generic.Dictionary<string, float>();
		
		/// <summary>
		/// Starts from an empty mapping with no capture. If the file exists, the mapping is
		/// replaced by the parsed file contents.
		/// </summary>
		private void Awake()
		{
			HidControllerSetting.instance_ = this;

			this.hidMappingData_ = new HidMappingData();	// ファイルが無い時は空データを渡す
			this.isInitialized_ = false;					// 初期化してないと、管理者(HidController)が更新できないからね
			this.isDarty_ = false;

			this.selectedPadName_ = HidControllerBase<HidController>.PadNameEnum.None;
			this.selectedData_.Clear();

			if (System.IO.File.Exists(
				string.Format("{0}/{1}", Application.persistentDataPath, HidControllerSetting.MappingFileName_)
				))
			{
				using (System.IO.FileStream pFileStream = new System.IO.FileStream(
					string.Format("{0}/{1}", Application.persistentDataPath, HidControllerSetting.MappingFileName_), System.IO.FileMode.Open, System.IO.FileAccess.Read)
					)
				{
					// Reads the whole file in pieces of at most 1024 bytes, advancing by whatever
					// Read returns. For example, a 2500-byte file read in full pieces takes 1024,
					// 1024 and then 452 bytes.
					int size = (int)pFileStream.Length;
					byte[] bytes = new byte[size];
					int remain = size;
					int pos = 0;
					int split = 1024;
					while (remain > 0)
					{
						int readSize = pFileStream.Read(bytes, pos, Mathf.Min(split, remain));
						pos += readSize;
						remain -= readSize;
					}
					// Decoded as UTF-8; OnSave writes the JSON with ASCII encoding.
					string staticMessage = System.Text.Encoding.UTF8.GetString(bytes);

					// Any existing file that parses marks the component initialized, even before
					// the version check below.
					this.hidMappingData_ = JsonUtility.FromJson<HidMappingData>(staticMessage);
					this.isInitialized_ = true;
					// When the stored version differs, the four boosts go back to 1. The
					// calibration arrays are replaced only when the centre array is missing or is
					// not 16 long, and mapped input names are kept. These changes stay in memory
					// until OnSave writes them.
					if (this.hidMappingData_.Version != 201706010)
					{	// バージョン上がってたら、データ初期化(ファイルだけ上書き)
						this.hidMappingData_.Version = 201706010;
						this.hidMappingData_.BoostLeftAxisUpDown = 1f;
						this.hidMappingData_.BoostLeftAxisLeftRight = 1f;
						this.hidMappingData_.BoostRightAxisUpDown = 1f;
						this.hidMappingData_.BoostRightAxisLeftRight = 1f;
						if (this.hidMappingData_.AxisCenterValue == null ||
							this.hidMappingData_.AxisCenterValue.Length != AxisMax + 1)
						{	// 狙ってるのは、0Indexのデータがないだけのやつ
							// Size AxisMax + 1 = 16 lets the arrays be indexed directly by axis
							// number 1..15, leaving index 0 unused. The new arrays start at zero.
							this.hidMappingData_.AxisCenterValue = new float[AxisMax + 1];
							this.hidMappingData_.AxisMaxValue = new float[AxisMax + 1];
							this.hidMappingData_.AxisMinValue = new float[AxisMax + 1];
						}
					}
				}
			}
		}

		// Update is called once per frame
		private void Update()
		{
			// 有効な数値取得
			for(int i = 1; i <= AxisMax; i ++)
			{
				// The current value moves to the previous slot before the new sample is taken.
				// Reversing these two lines would make both slots equal, so the capture code below
				// would never see a change. The names "A01".."A15" come from {0:00} and must exist
				// as axes in Unity's Input Manager.
				this.axisValue_[i + AxisMax + 1] = this.axisValue_[i];
				this.axisValue_[i] = Input.GetAxis(string.Format("A{0:00}", i));
			}
			for(int i = 0; i < ButtonMax; i ++)
			{
				// Buttons are numbered from B00, while axes start at A01.
				this.buttonValue_[i + ButtonMax] = this.buttonValue_[i];
				this.buttonValue_[i] = Input.GetButton(string.Format("B{0:00}", i));
			}

			// Capture only runs while OnClick has selected a pad control.
			if (this.selectedPadName_ != HidControllerBase<HidController>.PadNameEnum.None)
			{
				// 設定処理
				for (int i = 1; i <= AxisMax; i++)
				{
					string name = string.Format("A{0:00}", i);

					// An axis counts only on a frame where its reading changed. Its direction is
					// judged against the calibrated centre: above is +1, below is -1, and equal
					// records nothing. The first direction latches through checked_, so moving
					// back past centre does not flip it. For example, with centre 0, A04 going
					// from 0 to 0.6 records "A04" = 1 and sets checked_[4].
					if (this.axisValue_[i] != this.axisValue_[i + AxisMax + 1])
					{
						if (this.axisValue_[i] > this.hidMappingData_.AxisCenterValue[i])
						{
							if(this.checked_[i] == false)
							{	// AxisCenterValueと同値のチェックだめ
								this.checked_[i] = true;

								if (this.selectedData_.ContainsKey(name) == false)
								{
									this.selectedData_.Add(name, 1.0f);
								}
								else
								{
									this.selectedData_[name] = 1.0f;
								}
							}

						}
						else if (this.axisValue_[i] < this.hidMappingData_.AxisCenterValue[i])
						{	// AxisCenterValueと同値のチェックだめ
							if (this.checked_[i] == false)
							{	// AxisCenterValueと同値のチェックだめ
								this.checked_[i] = true;

								if (this.selectedData_.ContainsKey(name) == false)
								{
									this.selectedData_.Add(name, -1.0f);
								}
								else
								{
									this.selectedData_[name] = -1.0f;
								}
							}
						}
					}
					// A candidate is dropped only once its flag is false again. During a capture
					// that happens when OnChecked clears the flag, because flags are otherwise set
					// at the same moment their entry is added.
					if(this.checked_[i] == false)
					{	// AxisCenterValueと同値のチェックだめ
						// 前回押された状態ならキャンセル
						if (this.selectedData_.ContainsKey(name) == true)
						{
							this.selectedData_.Remove(name);
						}
					}
				}


				for (int i = 0; i < ButtonMax; i++)
				{
					string name = string.Format("B{0:00}", i);

					// Any edge counts, whether press or release, as long as the flag is still
					// clear. For example, B05 going from false to true records "B05" = 1 and sets
					// checked_[21].
					if (this.buttonValue_[i] != this.buttonValue_[i + ButtonMax] &&
						this.checked_[AxisMax + 1 + i] == false)
					{	// Axisのコードに合わせ、直ちにチェックフラグを立て
						this.checked_[AxisMax + 1 + i] = true;

						if (this.selectedData_.ContainsKey(name) == false)
						{
							this.selectedData_.Add(name, 1.0f);
						}
						else
						{
							this.selectedData_[name] = 1.0f;
						}
					}
					else
					{
						// As with axes, a button candidate is removed only after its flag has been
						// cleared from outside.
						if (this.checked_[AxisMax + 1 + i] == false)
						{
							// 前回押された状態ならキャンセル
							if (this.selectedData_.ContainsKey(name) == true)
							{
								this.selectedData_.Remove(name);
							}
						}
					}
				}

				// 入力した[1]つのみの処理
				if (this.selectedData_.Count == 1)
				{
					// The mapping is committed only when exactly one candidate exists. If two
					// inputs change in the same frame, Count becomes 2 and nothing is written;
					// both entries stay until OnChecked clears one of the flags or a new OnClick
					// resets everything.
					this.isDarty_ = true;
					// The single entry's name and direction go into the name/value pair of the
					// selected control. Later IfDown reads the first letter of that name and uses
					// the value's sign.
					switch (this.selectedPadName_)
					{
						case HidControllerBase<HidController>.PadNameEnum.LeftAxisUp:
							this.hidMappingData_.LeftAxisUp = this.selectedData_.First().Key;
							this.hidMappingData_.LeftAxisUpValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.LeftAxisDown:
							this.hidMappingData_.LeftAxisDown = this.selectedData_.First().Key;
							this.hidMappingData_.LeftAxisDownValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.LeftAxisLeft:
							this.hidMappingData_.LeftAxisLeft = this.selectedData_.First().Key;
							this.hidMappingData_.LeftAxisLeftValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.LeftAxisRight:
							this.hidMappingData_.LeftAxisRight = this.selectedData_.First().Key;
							this.hidMappingData_.LeftAxisRightValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.LeftAxisButton:
							this.hidMappingData_.LeftAxisButton = this.selectedData_.First().Key;
							this.hidMappingData_.LeftAxisButtonValue = this.selectedData_.First().Value;
							break;

						case HidControllerBase<HidController>.PadNameEnum.LeftPadUp:
							this.hidMappingData_.LeftPadUp = this.selectedData_.First().Key;
							this.hidMappingData_.LeftPadUpValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.LeftPadDown:
							this.hidMappingData_.LeftPadDown = this.selectedData_.First().Key;
							this.hidMappingData_.LeftPadDownValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.LeftPadLeft:
							this.hidMappingData_.LeftPadLeft = this.selectedData_.First().Key;
							this.hidMappingData_.LeftPadLeftValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.LeftPadRight:
							this.hidMappingData_.LeftPadRight = this.selectedData_.First().Key;
							this.hidMappingData_.LeftPadRightValue = this.selectedData_.First().Value;
							break;

						case HidControllerBase<HidController>.PadNameEnum.RightAxisUp:
							this.hidMappingData_.RightAxisUp = this.selectedData_.First().Key;
							this.hidMappingData_.RightAxisUpValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.RightAxisDown:
							this.hidMappingData_.RightAxisDown = this.selectedData_.First().Key;
							this.hidMappingData_.RightAxisDownValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.RightAxisLeft:
							this.hidMappingData_.RightAxisLeft = this.selectedData_.First().Key;
							this.hidMappingData_.RightAxisLeftValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.RightAxisRight:
							this.hidMappingData_.RightAxisRight = this.selectedData_.First().Key;
							this.hidMappingData_.RightAxisRightValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.RightAxisButton:
							this.hidMappingData_.RightAxisButton = this.selectedData_.First().Key;
							this.hidMappingData_.RightAxisButtonValue = this.selectedData_.First().Value;
							break;

						case HidControllerBase<HidController>.PadNameEnum.ButtonRight:
							this.hidMappingData_.ButtonRight = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonRightValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.ButtonDown:
							this.hidMappingData_.ButtonDown = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonDownValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.ButtonUp:
							this.hidMappingData_.ButtonUp = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonUpValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.ButtonLeft:
							this.hidMappingData_.ButtonLeft = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonLeftValue = this.selectedData_.First().Value;
							break;

						// L(1ボタン) L(2ボタン) R(1ボタン) R(2ボタン)
						case HidControllerBase<HidController>.PadNameEnum.ButtonL:
							this.hidMappingData_.ButtonL = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonLValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.ButtonR:
							this.hidMappingData_.ButtonR = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonRValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.ButtonZl:
							this.hidMappingData_.ButtonZl = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonZlValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.ButtonZr:
							this.hidMappingData_.ButtonZr = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonZrValue = this.selectedData_.First().Value;
							break;

						case HidControllerBase<HidController>.PadNameEnum.ButtonSelect:
							this.hidMappingData_.ButtonSelect = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonSelectValue = this.selectedData_.First().Value;
							break;
						case HidControllerBase<HidController>.PadNameEnum.ButtonStart:
							this.hidMappingData_.ButtonStart = this.selectedData_.First().Key;
							this.hidMappingData_.ButtonStartValue = this.selectedData_.First().Value;
							break;
					}
					// Ending the selection stops capture. selectedData_ and checked_ keep their
					// contents until the next OnClick or OnInitialize, so IsChecked still reports
					// the captured input.
					this.selectedPadName_ = HidControllerBase<HidController>.PadNameEnum.None;
				}
			}
		}

		/// <summary>
		/// ボタン名を対象のIssueか
		/// </summary>
		/// <returns></returns>
		public bool IfSelected(string buttonName)
		{
			// An unparseable buttonName converts to None, so it matches exactly when no capture is
			// running.
			return this.selectedPadName_ == this.StringToPadNameEnum(buttonName);
		}

		/// <summary>
		/// 入力判定
		/// </summary>
		/// <returns></returns>
		public bool IfDown(string name)
		{
			// Looks up the input mapped to the named control. An unset mapping gives false. Names
			// starting with 'A' go through IfAxisOn with the stored direction, names starting with
			// 'B' are read live through Input.GetButton, and any other first letter falls through
			// to false. The readings come straight from Input, not from Update's snapshots.
			switch (this.StringToPadNameEnum(name))
			{
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisUp:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftAxisUp) == true)
					{
						return false;
					}

					// For example, LeftAxisUp = "A02" stored with value -1 reads as down when
					// Input.GetAxis("A02") is below half of AxisMinValue[2].
					if (this.hidMappingData_.LeftAxisUp[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftAxisUp, Input.GetAxis(this.hidMappingData_.LeftAxisUp), this.hidMappingData_.LeftAxisUpValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftAxisUp[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftAxisUp);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisDown:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftAxisDown) == true)
					{
						return false;
					}

					if (this.hidMappingData_.LeftAxisDown[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftAxisDown, Input.GetAxis(this.hidMappingData_.LeftAxisDown), this.hidMappingData_.LeftAxisDownValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftAxisDown[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftAxisDown);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisLeft:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftAxisLeft) == true)
					{
						return false;
					}

					if (this.hidMappingData_.LeftAxisLeft[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftAxisLeft, Input.GetAxis(this.hidMappingData_.LeftAxisLeft), this.hidMappingData_.LeftAxisLeftValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftAxisLeft[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftAxisLeft);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisRight:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftAxisRight) == true)
					{
						return false;
					}

					if (this.hidMappingData_.LeftAxisRight[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftAxisRight, Input.GetAxis(this.hidMappingData_.LeftAxisRight), this.hidMappingData_.LeftAxisRightValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftAxisRight[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftAxisRight);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisButton:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftAxisButton) == true)
					{
						return false;
					}

					if (this.hidMappingData_.LeftAxisButton[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftAxisButton, Input.GetAxis(this.hidMappingData_.LeftAxisButton), this.hidMappingData_.LeftAxisButtonValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftAxisButton[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftAxisButton);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.LeftPadUp:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftPadUp) == true)
					{
						return false;
					}

					if (this.hidMappingData_.LeftPadUp[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftPadUp, Input.GetAxis(this.hidMappingData_.LeftPadUp), this.hidMappingData_.LeftPadUpValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftPadUp[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftPadUp);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.LeftPadDown:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftPadDown) == true)
					{
						return false;
					}

					if (this.hidMappingData_.LeftPadDown[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftPadDown, Input.GetAxis(this.hidMappingData_.LeftPadDown), this.hidMappingData_.LeftPadDownValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftPadDown[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftPadDown);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.LeftPadLeft:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftPadLeft) == true)
					{
						return false;
					}

					if (this.hidMappingData_.LeftPadLeft[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftPadLeft, Input.GetAxis(this.hidMappingData_.LeftPadLeft), this.hidMappingData_.LeftPadLeftValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftPadLeft[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftPadLeft);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.LeftPadRight:
					if (string.IsNullOrEmpty(this.hidMappingData_.LeftPadRight) == true)
					{
						return false;
					}

					if (this.hidMappingData_.LeftPadRight[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.LeftPadRight, Input.GetAxis(this.hidMappingData_.LeftPadRight), this.hidMappingData_.LeftPadRightValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.LeftPadRight[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.LeftPadRight);
					}
					break;

				case HidControllerBase<HidController>.PadNameEnum.RightAxisUp:
					if (string.IsNullOrEmpty(this.hidMappingData_.RightAxisUp) == true)
					{
						return false;
					}

					if (this.hidMappingData_.RightAxisUp[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.RightAxisUp, Input.GetAxis(this.hidMappingData_.RightAxisUp), this.hidMappingData_.RightAxisUpValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.RightAxisUp[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.RightAxisUp);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.RightAxisDown:
					if (string.IsNullOrEmpty(this.hidMappingData_.RightAxisDown) == true)
					{
						return false;
					}

					if (this.hidMappingData_.RightAxisDown[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.RightAxisDown, Input.GetAxis(this.hidMappingData_.RightAxisDown), this.hidMappingData_.RightAxisDownValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.RightAxisDown[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.RightAxisDown);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.RightAxisLeft:
					if (string.IsNullOrEmpty(this.hidMappingData_.RightAxisLeft) == true)
					{
						return false;
					}

					if (this.hidMappingData_.RightAxisLeft[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.RightAxisLeft, Input.GetAxis(this.hidMappingData_.RightAxisLeft), this.hidMappingData_.RightAxisLeftValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.RightAxisLeft[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.RightAxisLeft);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.RightAxisRight:
					if (string.IsNullOrEmpty(this.hidMappingData_.RightAxisRight) == true)
					{
						return false;
					}

					if (this.hidMappingData_.RightAxisRight[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.RightAxisRight, Input.GetAxis(this.hidMappingData_.RightAxisRight), this.hidMappingData_.RightAxisRightValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.RightAxisRight[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.RightAxisRight);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.RightAxisButton:
					if (string.IsNullOrEmpty(this.hidMappingData_.RightAxisButton) == true)
					{
						return false;
					}

					if (this.hidMappingData_.RightAxisButton[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.RightAxisButton, Input.GetAxis(this.hidMappingData_.RightAxisButton), this.hidMappingData_.RightAxisButtonValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.RightAxisButton[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.RightAxisButton);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.ButtonRight:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonRight) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonRight[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonRight, Input.GetAxis(this.hidMappingData_.ButtonRight), this.hidMappingData_.ButtonRightValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonRight[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonRight);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.ButtonDown:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonDown) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonDown[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonDown, Input.GetAxis(this.hidMappingData_.ButtonDown), this.hidMappingData_.ButtonDownValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonDown[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonDown);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.ButtonUp:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonUp) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonUp[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonUp, Input.GetAxis(this.hidMappingData_.ButtonUp), this.hidMappingData_.ButtonUpValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonUp[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonUp);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.ButtonLeft:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonLeft) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonLeft[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonLeft, Input.GetAxis(this.hidMappingData_.ButtonLeft), this.hidMappingData_.ButtonLeftValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonLeft[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonLeft);
					}
					break;

				// L(1ボタン) L(2ボタン) R(1ボタン) R(2ボタン)
				case HidControllerBase<HidController>.PadNameEnum.ButtonL:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonL) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonL[0] == 'A')
					{
						// The four shoulder and trigger controls pass sensitivity 0.8, so an axis
						// must reach 80% of its recorded extreme. With AxisMaxValue 1.0, the
						// threshold is a reading above 0.8.
						if (this.IfAxisOn(this.hidMappingData_.ButtonL, Input.GetAxis(this.hidMappingData_.ButtonL), this.hidMappingData_.ButtonLValue, 0.8f))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonL[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonL);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.ButtonR:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonR) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonR[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonR, Input.GetAxis(this.hidMappingData_.ButtonR), this.hidMappingData_.ButtonRValue, 0.8f))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonR[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonR);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.ButtonZl:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonZl) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonZl[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonZl, Input.GetAxis(this.hidMappingData_.ButtonZl), this.hidMappingData_.ButtonZlValue, 0.8f))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonZl[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonZl);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.ButtonZr:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonZr) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonZr[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonZr, Input.GetAxis(this.hidMappingData_.ButtonZr), this.hidMappingData_.ButtonZrValue, 0.8f))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonZr[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonZr);
					}
					break;

				case HidControllerBase<HidController>.PadNameEnum.ButtonSelect:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonSelect) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonSelect[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonSelect, Input.GetAxis(this.hidMappingData_.ButtonSelect), this.hidMappingData_.ButtonSelectValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonSelect[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonSelect);
					}
					break;
				case HidControllerBase<HidController>.PadNameEnum.ButtonStart:
					if (string.IsNullOrEmpty(this.hidMappingData_.ButtonStart) == true)
					{
						return false;
					}

					if (this.hidMappingData_.ButtonStart[0] == 'A')
					{
						if (this.IfAxisOn(this.hidMappingData_.ButtonStart, Input.GetAxis(this.hidMappingData_.ButtonStart), this.hidMappingData_.ButtonStartValue))
						{
							return true;
						}
						return false;
					}
					else if (this.hidMappingData_.ButtonStart[0] == 'B')
					{
						return Input.GetButton(this.hidMappingData_.ButtonStart);
					}
					break;
			}

			// Reached for pad names that do not parse and for mapped names whose first letter is
			// neither 'A' nor 'B'.
			return false;
		}

		/// <summary>
		/// Takes the number after the first letter of AxisName as the index into the calibration
		/// arrays. A positive hitValue needs value above AxisMaxValue × sensitivity, a negative one
		/// needs value below AxisMinValue × sensitivity, and a zero hitValue or non-numeric name
		/// gives false. For example, with max 0.9 and sensitivity 0.5 the threshold is 0.45, so a
		/// reading of 0.5 returns true. With an uncalibrated max of 0, any positive reading passes.
		/// </summary>
		private bool IfAxisOn(string AxisName, float value, float hitValue, float sensitivity = 0.5f)
		{
			int axisId;
			if (int.TryParse(AxisName.Substring(1), out axisId) == true)
			{
				if (hitValue > 0)
				{
					if (this.hidMappingData_.AxisMaxValue[axisId] * sensitivity < value)
					{
						return true;
					}
				}
				else if (hitValue < 0)
				{
					if (value < this.hidMappingData_.AxisMinValue[axisId] * sensitivity)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 設定されているか
		/// </summary>
		public bool IfNotSet(string buttonName)
		{
			// Returns true only for a recognised control whose mapped name is null or empty.
			// Unrecognised names return false, which means "set".
			switch(this.StringToPadNameEnum(buttonName))
			{
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisUp:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftAxisUp);
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisDown:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftAxisDown);
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisLeft:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftAxisLeft);
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisRight:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftAxisRight);
				case HidControllerBase<HidController>.PadNameEnum.LeftAxisButton:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftAxisButton);

				case HidControllerBase<HidController>.PadNameEnum.LeftPadUp:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftPadUp);
				case HidControllerBase<HidController>.PadNameEnum.LeftPadDown:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftPadDown);
				case HidControllerBase<HidController>.PadNameEnum.LeftPadLeft:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftPadLeft);
				case HidControllerBase<HidController>.PadNameEnum.LeftPadRight:
					return string.IsNullOrEmpty(this.hidMappingData_.LeftPadRight);

				case HidControllerBase<HidController>.PadNameEnum.RightAxisUp:
					return string.IsNullOrEmpty(this.hidMappingData_.RightAxisUp);
				case HidControllerBase<HidController>.PadNameEnum.RightAxisDown:
					return string.IsNullOrEmpty(this.hidMappingData_.RightAxisDown);
				case HidControllerBase<HidController>.PadNameEnum.RightAxisLeft:
					return string.IsNullOrEmpty(this.hidMappingData_.RightAxisLeft);
				case HidControllerBase<HidController>.PadNameEnum.RightAxisRight:
					return string.IsNullOrEmpty(this.hidMappingData_.RightAxisRight);
				case HidControllerBase<HidController>.PadNameEnum.RightAxisButton:
					return string.IsNullOrEmpty(this.hidMappingData_.RightAxisButton);

				case HidControllerBase<HidController>.PadNameEnum.ButtonRight:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonRight);
				case HidControllerBase<HidController>.PadNameEnum.ButtonDown:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonDown);
				case HidControllerBase<HidController>.PadNameEnum.ButtonUp:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonUp);
				case HidControllerBase<HidController>.PadNameEnum.ButtonLeft:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonLeft);

				// L(1ボタン) L(2ボタン) R(1ボタン) R(2ボタン)
				case HidControllerBase<HidController>.PadNameEnum.ButtonL:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonL);
				case HidControllerBase<HidController>.PadNameEnum.ButtonR:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonR);
				case HidControllerBase<HidController>.PadNameEnum.ButtonZl:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonZl);
				case HidControllerBase<HidController>.PadNameEnum.ButtonZr:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonZr);

				case HidControllerBase<HidController>.PadNameEnum.ButtonSelect:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonSelect);
				case HidControllerBase<HidController>.PadNameEnum.ButtonStart:
					return string.IsNullOrEmpty(this.hidMappingData_.ButtonStart);
			}

			return false;
		}

		/// <summary>
		/// ボタンクリック
		/// </summary>
		/// <param name="buttonName"></param>
		public void OnClick(string buttonName)
		{
			// Starting a capture clears the candidates and every latch flag, so inputs pressed
			// before the click cannot be mistaken for the new choice.
			if (this.selectedPadName_ == HidControllerBase<HidController>.PadNameEnum.None)
			{
				this.selectedPadName_ = this.StringToPadNameEnum(buttonName);
				this.selectedData_.Clear();

				for(int i = 0; i < this.checked_.Length; i ++)
				{
					this.checked_[i] = false;
				}
			}
			else
			{	// 入力待機中に設定ボタン押されたらキャンセル
				// While a capture is running, clicking the same control cancels it, and clicking a
				// different control is ignored. The candidates and flags are left as they were.
				if (this.selectedPadName_ == this.StringToPadNameEnum(buttonName))
				{
					this.selectedPadName_ = HidControllerBase<HidController>.PadNameEnum.None;
				}
			}
		}

		/// <summary>
		/// 入力値取得
		/// </summary>
		/// <param name="buttonName"></param>
		/// <returns></returns>
		public float GetValue(string buttonName)
		{
			// Returns Update's latest snapshot, not a live reading. For example, "A05" gives
			// axisValue_[5], and "B03" gives 1 when pressed and 0 otherwise. A name whose text
			// after the first letter is not a number gives 0.
			int axisId;
			if (int.TryParse(buttonName.Substring(1), out axisId) == true)
			{
				if (buttonName[0] == 'A')
				{
					return this.axisValue_[axisId];
				}
				else if (buttonName[0] == 'B')
				{
					if (this.buttonValue_[axisId] == false)
					{
						return 0.0f;
					}
					return 1.0f;
				}
			}
			return 0.0f;
		}

		/// <summary>
		/// ボタンが押下状態か判定(調整画面用)
		/// </summary>
		/// <param name="buttonName"></param>
		/// <returns></returns>
		public bool IfDifferValue(string buttonName)
		{
			int axisId;
			if (int.TryParse(buttonName.Substring(1), out axisId) == true)
			{
				if (buttonName[0] == 'A')
				{
					// Exact float comparison with the calibrated centre, so any drift away from
					// the recorded rest value counts as pressed.
					return !(this.hidMappingData_.AxisCenterValue[axisId] == this.axisValue_[axisId]);
				}
				else if (buttonName[0] == 'B')
				{
					return this.buttonValue_[axisId];
				}
			}

			return false;
		}

		/// <summary>
		/// Uses the same flag layout as Update: "A07" reads index 7, and "B02" reads index 18.
		/// </summary>
		public bool IsChecked(string buttonName)
		{
			int axisId;
			if (int.TryParse(buttonName.Substring(1), out axisId) == true)
			{
				if (buttonName[0] == 'A')
				{
					return this.checked_[axisId];
				}
				else if (buttonName[0] == 'B')
				{
					return this.checked_[AxisMax + 1 + axisId];
				}
			}
			return false;
		}

		/// <summary>
		/// Lets the settings screen set or clear a latch. During a capture, clearing it makes
		/// Update drop that candidate on the next frame, and setting it keeps the input from being
		/// captured.
		/// </summary>
		public void OnChecked(string buttonName, bool check)
		{
			int axisId;
			if (int.TryParse(buttonName.Substring(1), out axisId) == true)
			{
				if (buttonName[0] == 'A')
				{
					this.checked_[axisId] = check;
				}
				else if (buttonName[0] == 'B')
				{
					this.checked_[AxisMax + 1 + axisId] = check;
				}
			}
		}

		/// <summary>
		/// Writes to the ref arguments only when at least one of the axis's centre, max or min is
		/// nonzero; otherwise the caller's defaults stay. Button names change nothing.
		/// </summary>
		public void OnLoadMaxMinValue(string buttonName, ref float maxValue, ref float minValue)
		{
			int axisId;
			if (int.TryParse(buttonName.Substring(1), out axisId) == true)
			{
				if (buttonName[0] == 'A')
				{
					if (this.hidMappingData_.AxisCenterValue[axisId] != 0.0f ||
						this.hidMappingData_.AxisMaxValue[axisId] != 0.0f ||
						this.hidMappingData_.AxisMinValue[axisId] != 0.0f)
					{
						maxValue = this.hidMappingData_.AxisMaxValue[axisId];
						minValue = this.hidMappingData_.AxisMinValue[axisId];
					}
				}
			}
		}

		/// <summary>
		/// Stores the limits that IfAxisOn multiplies by its sensitivity. This does not set
		/// isDarty_.
		/// </summary>
		public void OnChangeMaxMinValue(string buttonName, float maxValue, float minValue)
		{
			int axisId;
			if (int.TryParse(buttonName.Substring(1), out axisId) == true)
			{
				if (buttonName[0] == 'A')
				{
					this.hidMappingData_.AxisMaxValue[axisId] = maxValue;
					this.hidMappingData_.AxisMinValue[axisId] = minValue;
				}
			}
		}

		/// <summary>
		/// 設定されているならUPDOWN/LEFTRIGHTの補正値
		/// </summary>
		/// <param name="buttonName"></param>
		/// <returns></returns>
		public float AxisBoostValue(string buttonName)
		{
			// Expects names like "LeftAxis/UpDown". Those group names differ from the "LeftStick"
			// and "RightStick" names used by StringToPadNameEnum. Unknown pairs return 0, not 1.
			string[] target = buttonName.Split('/');
			switch (target[0])
			{
				case "LeftAxis":
					switch (target[1])
					{
						case "UpDown":
							return this.hidMappingData_.BoostLeftAxisUpDown;
						case "LeftRight":
							return this.hidMappingData_.BoostLeftAxisLeftRight;
					}
					break;

				case "RightAxis":
					switch (target[1])
					{
						case "UpDown":
							return this.hidMappingData_.BoostRightAxisUpDown;
						case "LeftRight":
							return this.hidMappingData_.BoostRightAxisLeftRight;
					}
					break;
			}

			return 0.0f;
		}

		/// <summary>
		/// A checked box stores 3.0 and an unchecked one stores 1.0, which AxisBoostValue then
		/// returns for that stick direction.
		/// </summary>
		public void OnBoostChecked(string buttonName, bool check)
		{
			float setValue = 1.0f;
			if (check == true)
			{
				setValue = 3.0f;
			}

			string[] target = buttonName.Split('/');
			switch (target[0])
			{
				case "LeftAxis":
					switch (target[1])
					{
						case "UpDown":
							this.hidMappingData_.BoostLeftAxisUpDown = setValue;
							break;
						case "LeftRight":
							this.hidMappingData_.BoostLeftAxisLeftRight = setValue;
							break;
					}
					break;

				case "RightAxis":
					switch (target[1])
					{
						case "UpDown":
							this.hidMappingData_.BoostRightAxisUpDown = setValue;
							break;
						case "LeftRight":
							this.hidMappingData_.BoostRightAxisLeftRight = setValue;
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Treats Update's latest axis readings as each axis's rest centre, so the sticks should be
		/// untouched when this is called. Mapped names and max/min limits are kept. The method also
		/// resets the boosts and version, cancels any capture, clears every latch and marks the
		/// component initialized.
		/// </summary>
		public void OnInitialize()
		{
			this.hidMappingData_.Version = 201706010;
			this.hidMappingData_.BoostLeftAxisUpDown = 1.0f;
			this.hidMappingData_.BoostLeftAxisLeftRight = 1.0f;
			this.hidMappingData_.BoostRightAxisUpDown = 1.0f;
			this.hidMappingData_.BoostRightAxisLeftRight = 1.0f;

			for (int i = 1; i <= AxisMax; i++)
			{
				// Writes indices 1..15, so AxisCenterValue must hold at least 16 entries.
				this.hidMappingData_.AxisCenterValue[i] = this.axisValue_[i];
			}

			this.selectedPadName_ = HidControllerBase<HidController>.PadNameEnum.None;
			for (int i = 0; i < this.checked_.Length; i++)
			{
				this.checked_[i] = false;
			}

			this.isInitialized_ = true;
		}

		public void OnSave()
		{
			// Serialises the whole mapping, including version, boosts and calibration arrays.
			// FileMode.Create replaces any existing file.
			string json = JsonUtility.ToJson(this.hidMappingData_);
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(json);

			using (System.IO.FileStream pFileStream = new System.IO.FileStream(
				string.Format("{0}/{1}", Application.persistentDataPath, HidControllerSetting.MappingFileName_), System.IO.FileMode.Create, System.IO.FileAccess.Write)
				)
			{
				using (System.IO.BinaryWriter pBinaryWriter = new System.IO.BinaryWriter(pFileStream))
				{
					// BinaryWriter.Write(byte[]) writes the raw bytes without a length prefix, so
					// Awake's whole-file read sees exactly the JSON text.
					pBinaryWriter.Write(bytes);
				}
			}
			this.isDarty_ = false;
		}

		public void OnDelete()
		{
			// Only the file is removed; the in-memory mapping stays in use until the next Awake,
			// which then starts from an empty mapping.
			string mappingFileName = string.Format("{0}/{1}", Application.persistentDataPath, HidControllerSetting.MappingFileName_);
			if (System.IO.File.Exists(mappingFileName) == true)
			{
				System.IO.File.Delete(mappingFileName);
			}
			this.isDarty_ = false;
		}
	}
}
