/*
 * Holds one controller's input state for the current frame and the frame before, and exposes it
 * through a static facade. External code writes the left stick, right stick, pad and button states
 * through the property setters. `Arrow` and `RawArrow` are then derived from the left stick and
 * pad with `UpdateAxisData`. Each class keeps a bit mask of what is held now and a copy from the
 * previous frame, so `Pushed*` and `Released*` can report edges. `HidInputData.NextFrame` must run
 * once per frame before new values are written, otherwise those edges compare against stale data.
 * `Hid` maps pad names and assigned actions onto these properties.
 */
using System;
using UnityEngine;

// 純粋な指定入力値.
public class HidInputData
{
	/// <summary>
	/// The three source axes. Their direction and button properties are filled in from outside, and
	/// `Arrow` and `RawArrow` read their direction flags through `super_`.
	/// </summary>
	public DATA_AXIS LeftStick  = new DATA_AXIS();
	public DATA_AXIS RightStick = new DATA_AXIS();
	public DATA_AXIS Pad        = new DATA_AXIS();

	/// <summary>
	/// Filled by `DATA_AXIS_EX.UpdateAxisData`, which also suppresses one frame of straight input
	/// right after a diagonal.
	/// </summary>
	public DATA_AXIS_EX		Arrow    = new DATA_AXIS_EX();   // LeftStick + Padの入力.
	/// <summary>
	/// Filled by `DATA_AXIS_EX_RAW.UpdateAxisData`: the same stick-plus-pad merge, without the
	/// diagonal filter.
	/// </summary>
	public DATA_AXIS_EX_RAW RawArrow = new DATA_AXIS_EX_RAW();
	public DATA_BUTTON      Button   = new DATA_BUTTON();

	/// <summary>
	/// Plain merge of two axes into one digital direction. The private flags only carry values
	/// within one `UpdateAxisData` call.
	/// </summary>
	public class DATA_AXIS_EX_RAW : DATA_AXIS
	{
		private bool lup_;
		private bool ldown_;
		private bool lleft_;
		private bool lright_;
		private bool pup_;
		private bool pdown_;
		private bool pleft_;
		private bool pright_;

		public void UpdateAxisData(DATA_AXIS leftStick, DATA_AXIS pad)
		{
			// Reads the held direction flags of both sources; the `super_` overloads do not call
			// `PadUpdate`.
			leftStick.super_(out lup_, out ldown_, out lleft_, out lright_);
			pad.super_(out pup_, out pdown_, out pleft_, out pright_);

			// A direction counts as held if either the stick or the pad holds it.
			lup_ |= pup_;
			ldown_ |= pdown_;
			lleft_ |= pleft_;
			lright_ |= pright_;

			// Opposing directions cancel out. For example, left and right both held gives 1 + -1 =
			// 0, so neither `Left` nor `Right` ends up true. Right alone gives `axisX_` = 1.
			axisX_ = (lright_ ? 1.0f : 0.0f) + (lleft_ ? -1.0f : 0.0f);
			axisY_ = (lup_ ? 1.0f : 0.0f) + (ldown_ ? -1.0f : 0.0f);
			
			// These assignments go through the `DATA_AXIS` setters, so the bit mask used by
			// `PushedAxis` is refreshed for all four directions on every call.
			Up		= (axisY_ == 1.0f);
			Down	= (axisY_ == -1.0f);
			Left	= (axisX_ == -1.0f);
			Right	= (axisX_ == 1.0f);
		}
	}

	/// <summary>
	/// Same merge as the raw version, plus a filter. When a diagonal was held last call and only
	/// one axis is held now, this call's input is dropped.
	/// </summary>
	public class DATA_AXIS_EX : DATA_AXIS
	{
		/// <summary> 1以上の場合拡張処理が必要. </summary>
		private const int EnhancedCounter = 0;
		/// <summary> 前のフレームの入力を覚えておく操作. </summary>
		private int  BeforeFrameInputCount_ = 0;
		/// <summary> 前のフレームの入力を覚えておく操作. </summary>
		private bool IsBeforeFrameDiagonal_ = false;

		/// <summary>
		/// Works on local copies, so the source axes are not changed. The result depends on
		/// `IsBeforeFrameDiagonal_` from the previous call, so this should run once per frame.
		/// </summary>
		public void UpdateAxisData(DATA_AXIS leftStick,DATA_AXIS pad)
		{
			bool lup;bool ldown;bool lleft;bool lright;
			leftStick.super_(out lup,out ldown,out lleft,out lright);
			bool pup;bool pdown;bool pleft;bool pright;
			pad.super_(out pup,out pdown,out pleft,out pright);

			// このフレームの自動入力.
			lup    |= pup;
			ldown  |= pdown;
			lleft  |= pleft;
			lright |= pright;

			// 拡張入力処理.
			if(lup == false && ldown == false && lleft == false && lright == false){
				// どちらも入力されていない場合、拡張カウンタを0にして斜め入力の記録を保存しない.
				BeforeFrameInputCount_ = 0;
				// Releasing everything forgets any earlier diagonal, so the next straight press is
				// accepted at once.
				IsBeforeFrameDiagonal_ = false;
			} else if (lup == true || ldown == true) {				
				// Only the vertical axis is held. For example: up+right on one call sets the flag,
				// then up alone on the next call is cleared to no input and the flag resets. Up
				// alone on the call after that passes through as Up.
				if(lleft == false && lright == false) {
					// どちらかが入力されていた場合...
					if (IsBeforeFrameDiagonal_ == true) {
						// 前のフレームで斜め入力がされていたので入力を受け付けない.
						BeforeFrameInputCount_ = 0;
						// Clears every direction, so this call reports no input and the flag
						// resets for the next call.
						IsBeforeFrameDiagonal_ = false;
						lup = false;ldown=false;lleft=false;lright=false;
					} else if (BeforeFrameInputCount_ < 0) {
						// 今までのフレームで斜め入力がされていたので入力を受け付けない.
						BeforeFrameInputCount_ ++ ;
						lup = false;ldown=false;lleft=false;lright=false;	
					}
				} else if(lleft == true || lright == true) {
					// 斜め入力を検出した場合次のフレームを受け付けなくする.
					IsBeforeFrameDiagonal_ = true;
				}
			} else if(lleft == true || lright == true) {
				// Mirror of the vertical branch for the case where only the horizontal axis is
				// held.
				if(lup == false && ldown == false) {
					// どちらかが入力されていた場合...
					if (IsBeforeFrameDiagonal_ == true) {
						// 前のフレームで斜め入力がされていたので入力を受け付けない.
						BeforeFrameInputCount_ = 0;
						IsBeforeFrameDiagonal_ = false;
						lup = false;ldown=false;lleft=false;lright=false;
					} else if (BeforeFrameInputCount_ < 0) {
						// 今までのフレームで斜め入力がされていたので入力を受け付けない.
						BeforeFrameInputCount_ ++ ;
						lup = false;ldown=false;lleft=false;lright=false;	
					}
				} else if(lup == true || ldown == true) {
					// 斜め入力を検出した場合次のフレームを受け付けなくする.
					IsBeforeFrameDiagonal_ = true;
				}
			}

			// Same conversion as the raw version, applied to the filtered flags. A diagonal that
			// passes the filter yields `axisX_` and `axisY_` both ±1.
			axisX_ = (lright ? 1.0f : 0.0f) + (lleft ? -1.0f : 0.0f);
			axisY_ = (lup ? 1.0f : 0.0f) + (ldown ? -1.0f : 0.0f);
			
			Up		= (axisY_ == 1.0f);
			Down	= (axisY_ == -1.0f);
			Left	= (axisX_ == -1.0f);
			Right	= (axisX_ == 1.0f);
		}
	}


	/// <summary>
	/// One digital axis with an optional press button. The bool fields and the `buttons_` mask are
	/// kept in step by the setters, and the mask is compared with `oldButtons_` to detect presses.
	/// </summary>
	public class DATA_AXIS
	{
		public const float Sensitivity = 0.5f;	// ボタンを押しているかどうかを決める下限値.

		enum ButtonBitEnum
		{
		    Up=1<<0,
            Down=1<<1,
            Left=1<<2,
            Right=1<<3,
            Button=1<<4
		}

		/// <summary>
		/// Bits from `ButtonBitEnum`; only the low five bits are used.
		/// </summary>
		ushort buttons_ = 0;		
		ushort oldButtons_ = 0;

		/// <summary>
		/// Protected so that the derived classes can write axis values directly without going
		/// through the setters.
		/// </summary>
		protected float axisX_ = 0;
		protected float axisY_ = 0;
		private bool up_ = false;
		private bool down_ = false;
		private bool left_ = false;
		private bool right_ = false;
		private bool button_ = false;

		/// <summary>
		/// Copies the mask to `oldButtons_` and clears the axes and direction flags. `button_` and
		/// the bits in `buttons_` stay as they are until a setter changes them, so `PushedAxis` and
		/// `PushedButton` compare against whatever was last written.
		/// </summary>
		public virtual void NextFrame () {
			oldButtons_ = buttons_;
			axisX_ = 0;
			axisY_ = 0;
			up_ = false;
			down_ = false;
			left_ = false;
			right_ = false;
		}

		/// <summary>
		/// Every getter that calls `PadUpdate(false)` runs that call before reading the cached
		/// field, so reading input has that side effect. The setter does not call it.
		/// </summary>
		public float AxisX
		{
			get { 
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return axisX_; }
			set { axisX_ = value; }
		}
		/// <summary>
		/// Right wins over left. If both flags are true, this returns +1.
		/// </summary>
		public int X {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				if(right_) {
					return +1;
				} else if (left_) {
					return -1;
				} else {
					return 0;
				}
			}
		}

		public float AxisY
		{
			get { 
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return axisY_; }
			set { axisY_ = value; }
		}
		/// <summary>
		/// Up wins over down. If both flags are true, this returns +1.
		/// </summary>
		public int Y {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				if(up_) {
					return +1;
				} else if (down_) {
					return -1;
				} else {
					return 0;
				}
			}
		}

		public bool Up {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return up_;
			}
			// Each direction setter updates both the bool and its bit in `buttons_`. Writing the
			// fields directly would leave the mask out of step.
			set {
				up_ = value;
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Up;
				} else {
					// The complement of an enum bit is negative, so `unchecked` is needed to
					// narrow it to `ushort`. For `Up` this gives 0xFFFE, which clears only bit 0.
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Up);
				}
			}
		}
		public bool Down {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return down_;
			}
			set {
				down_ = value;
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Down;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Down);
				}
			}
		}
		public bool Left {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return left_;
			}
			set {
				left_ = value;
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Left;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Left);
				}
			}
		}
		public bool Right {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return right_;
			}
			set {
				right_ = value;
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Right;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Right);
				}
			}
		}
		public bool Button {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return button_;
			}
			set {
				button_ = value;
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Button;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Button);
				}
			}
		}
		/// <summary>
		/// True only on the first frame the button bit is set after being clear in the previous
		/// frame's mask.
		/// </summary>
		public bool PushedButton {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
                return ((buttons_ & (ushort)ButtonBitEnum.Button) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Button) == 0);
			}
		}

		/// <summary>
		/// Reads the flags directly without calling `PadUpdate`.
		/// </summary>
		public bool IsAxis {
			get {
				return (up_ || down_ || left_ || right_);
			}
		}

		/// <summary>
		/// Edge across the whole mask, including the button bit. For example, holding Up and then
		/// adding Left gives a nonzero `oldButtons_`, so this is false.
		/// </summary>
		public bool PushedAxis {
			get {
				return buttons_ != 0 && oldButtons_ == 0;
			}
		}

		/// <summary>
		/// The `super_` overloads copy raw cached values out and never call `PadUpdate`;
		/// `UpdateAxisData` relies on this.
		/// </summary>
		public void super_ (out float x,out float y) {
			x = axisX_;
			y = axisY_;			
		}
		public void super_ (out bool up,out bool down,out bool left,out bool right) {
			up    = up_;    
			down  = down_;  
			left  = left_;  
			right = right_; 
		}
		public void super_ (out float x,out float y ,out bool up,out bool down,out bool left,out bool right) {
			x = axisX_;
			y = axisY_;
			up    = up_;    
			down  = down_;  
			left  = left_;  
			right = right_; 
		}
	}
	/// <summary>
	/// Ten digital buttons stored as bits in one `ushort`, with the previous frame's mask kept for
	/// edge detection.
	/// </summary>
	public class DATA_BUTTON
	{
		public const float BumpSensitivity = 0.8f;	// ボタンを押しているかどうかを決める下限値.

		public enum ButtonBitEnum
		{
			Right=1<<0,
			Down=1<<1,
			Up=1<<2,
			Left=1<<3,
			L=1<<4,
			R=1<<5,
			Zl=1<<6,
			Zr=1<<7,
			Start=1<<8,
			Select=1<<9,
		}

		/// <summary>
		/// Bits from this class's `ButtonBitEnum`; they are not the same layout as `DATA_AXIS`.
		/// </summary>
		ushort buttons_ = 0;		
		ushort oldButtons_ = 0;

		public int GetRawButtons()
		{
			return buttons_;
		}

		/// <summary>
		/// The value is narrowed to 16 bits, so higher bits are dropped. For example, 0x10001
		/// becomes 1, which is `Right` only.
		/// </summary>
		public void SetRawButtons(int val)
		{
			buttons_ = (ushort)val;
		}

		/// <summary>
		/// Only copies the mask. Held buttons stay held until a setter or `SetRawButtons` clears
		/// them.
		/// </summary>
		public void NextFrame () {
			oldButtons_ = buttons_;

		}

        /// 右
		public bool Right {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.Right) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Right;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Right);
				}
			}
		}
		/// <summary>
		/// Press edge. For example, with `oldButtons_` 0 and `buttons_` 1 this is true. On the next
		/// frame, after `NextFrame`, both are 1 and it is false.
		/// </summary>
		public bool PushedRight {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Right) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Right) == 0);
			}
		}
		/// <summary>
		/// Release edge: the bit is clear now and was set in the previous frame's mask.
		/// </summary>
		public bool ReleasedRight {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Right) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Right) != 0);
			}
		}

		/// 下
		public bool Down {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.Down) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Down;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Down);
				}
			}
		}
		public bool PushedDown {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Down) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Down) == 0);
			}
		}
		public bool ReleasedDown {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Down) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Down) != 0);
			}
		}


		/// 上
		public bool Up {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.Up) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Up;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Up);
				}
			}
		}
		public bool PushedUp {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Up) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Up) == 0);
			}
		}
		public bool ReleasedUp {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Up) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Up) != 0);
			}
		}


		/// 左
		public bool Left {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.Left) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Left;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Left);
				}
			}
		}
		public bool PushedLeft {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Left) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Left) == 0);
			}
		}
		public bool ReleasedLeft {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Left) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Left) != 0);
			}
		}


		/// L
		public bool L {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.L) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.L;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.L);
				}
			}
		}
		/// <summary>
		/// Same set/press/release pattern as the face buttons, each using its own bit.
		/// </summary>
		public bool PushedL {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.L) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.L) == 0);
			}
		}
		public bool ReleasedL {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.L) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.L) != 0);
			}
		}


		/// R
		public bool R {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.R) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.R;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.R);
				}
			}
		}
		public bool PushedR {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.R) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.R) == 0);
			}
		}
		public bool ReleasedR {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.R) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.R) != 0);
			}
		}


		/// Zl
		public bool Zl {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.Zl) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Zl;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Zl);
				}
			}
		}
		public bool PushedZl {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Zl) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Zl) == 0);
			}
		}
		public bool ReleasedZl {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Zl) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Zl) != 0);
			}
		}


		/// Zr
		public bool Zr {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.Zr) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Zr;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Zr);
				}
			}
		}
		public bool PushedZr {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Zr) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Zr) == 0);
			}
		}
		public bool ReleasedZr {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Zr) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Zr) != 0);
			}
		}

		/// Start
		public bool Start {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.Start) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Start;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Start);
				}
			}
		}
		/// <summary>
		/// `Start` uses bit 8, so it needs the upper byte of the `ushort`.
		/// </summary>
		public bool PushedStart {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Start) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Start) == 0);
			}
		}
		public bool ReleasedStart {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Start) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Start) != 0);
			}
		}


		/// Select
		public bool Select {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return (buttons_ & (ushort)ButtonBitEnum.Select) != 0;
			}
			set {
				if(value) {
					buttons_ |= (ushort)ButtonBitEnum.Select;
				} else {
					buttons_ &= unchecked((ushort)~ButtonBitEnum.Select);
				}
			}
		}
		public bool PushedSelect {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Select) != 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Select) == 0);
			}
		}
		public bool ReleasedSelect {
			get {
				HidControllerBase<HidController>.Instance.PadUpdate(false);	// おしっぱ用のキャッシュを使用する. 
				return ((buttons_ & (ushort)ButtonBitEnum.Select) == 0) && ((oldButtons_ & (ushort)ButtonBitEnum.Select) != 0);
			}
		}
	}

	// 毎フレーム呼ばれる.
	public void NextFrame()
	{
		// Every object shifts its current state into the previous-frame copy. Values written after
		// this call are compared against this frame's snapshot.
		LeftStick.NextFrame();
		RightStick.NextFrame();
		Pad.NextFrame();
		Arrow.NextFrame();
		RawArrow.NextFrame();
		Button.NextFrame();
	}
}

/// <summary>
/// Serializable mapping and calibration data. Each control has a float `...Value` field and a
/// string field with a matching name.
/// </summary>
[Serializable]
public class HidMappingData
			{
				/// <summary>
				/// Length of each per-axis calibration array; they are indexed 0 to 15.
				/// </summary>
				public const int AxisValueMax = 16;	
				/// <summary>
				/// Compared against `Version` by code that loads saved data.
				/// </summary>
				public const int NowVersion = 201706010;

				[SerializeField]
				public int Version;

				public float[] AxisCenterValue = new float[AxisValueMax];
				public float[] AxisMaxValue    = new float[AxisValueMax];
				public float[] AxisMinValue    = new float[AxisValueMax];

				/// <summary>
				/// All floats start at 0 and all strings start as null until they are assigned or
				/// deserialized.
				/// </summary>
				public float BoostLeftAxisUpDown = 0.0f;
				public float BoostLeftAxisLeftRight = 0.0f;
				public float BoostRightAxisUpDown = 0.0f;
				public float BoostRightAxisLeftRight = 0.0f;

				public float LeftAxisUpValue = 0.0f;
				public float LeftAxisLeftValue = 0.0f;
				public float LeftAxisRightValue = 0.0f;
				public float LeftAxisDownValue = 0.0f;
				public float LeftAxisButtonValue = 0.0f;

				public float LeftPadUpValue = 0.0f;
				public float LeftPadLeftValue = 0.0f;
				public float LeftPadRightValue = 0.0f;
				public float LeftPadDownValue = 0.0f;

				public float RightAxisUpValue = 0.0f;
				public float RightAxisLeftValue = 0.0f;
				public float RightAxisRightValue = 0.0f;
				public float RightAxisDownValue = 0.0f;
				public float RightAxisButtonValue = 0.0f;

				public float ButtonRightValue = 0.0f;
				public float ButtonDownValue = 0.0f;
				public float ButtonUpValue = 0.0f;
				public float ButtonLeftValue = 0.0f;
				public float ButtonLValue = 0.0f;
				public float ButtonRValue = 0.0f;
				public float ButtonZlValue = 0.0f;
				public float ButtonZrValue = 0.0f;
				public float ButtonSelectValue = 0.0f;
				public float ButtonStartValue = 0.0f;

				public string LeftAxisUp;
				public string LeftAxisLeft;
				public string LeftAxisRight;
				public string LeftAxisDown;
				public string LeftAxisButton;

				public string LeftPadUp;
				public string LeftPadLeft;
				public string LeftPadRight;
				public string LeftPadDown;

				public string RightAxisUp;
				public string RightAxisLeft;
				public string RightAxisRight;
				public string RightAxisDown;
				public string RightAxisButton;

				public string ButtonRight;
				public string ButtonDown;
				public string ButtonUp;
				public string ButtonLeft;
				public string ButtonL;
				public string ButtonR;
				public string ButtonZl;
				public string ButtonZr;
				public string ButtonSelect;
				public string ButtonStart;
			}
#pragma warning disable 162
public static partial class Hid
{
	/// <summary>
	/// Only `Down` checks this flag; `Hold` and the axis properties still report input when it is
	/// false.
	/// </summary>
	public static bool Enabled = true;	// 使用していて良いかどうか(HIDが使える状態かどうかの切り替え)

	/// <summary>
	/// Maps a pad name to its press edge. Stick buttons use `DATA_AXIS.PushedButton`, and face
	/// buttons use `DATA_BUTTON`.
	/// </summary>
	static public bool Down(HidController.PadNameEnum padName){

		if (!Enabled) {
			return false;
		}

		switch (padName) {
		case HidController.PadNameEnum.ButtonRight:        return HidControllerBase<HidController>.HidInput.Button.PushedRight;
		case HidController.PadNameEnum.ButtonDown:         return HidControllerBase<HidController>.HidInput.Button.PushedDown;
		case HidController.PadNameEnum.ButtonUp:           return HidControllerBase<HidController>.HidInput.Button.PushedUp;
		case HidController.PadNameEnum.ButtonLeft:         return HidControllerBase<HidController>.HidInput.Button.PushedLeft;
		case HidController.PadNameEnum.ButtonL:            return HidControllerBase<HidController>.HidInput.Button.PushedL;
		case HidController.PadNameEnum.ButtonR:            return HidControllerBase<HidController>.HidInput.Button.PushedR;
		case HidController.PadNameEnum.ButtonZl:           return HidControllerBase<HidController>.HidInput.Button.PushedZl;
		case HidController.PadNameEnum.ButtonZr:           return HidControllerBase<HidController>.HidInput.Button.PushedZr;
		case HidController.PadNameEnum.ButtonSelect:       return HidControllerBase<HidController>.HidInput.Button.PushedSelect;
		case HidController.PadNameEnum.ButtonStart:        return HidControllerBase<HidController>.HidInput.Button.PushedStart;
		case HidController.PadNameEnum.LeftAxisButton:     return HidControllerBase<HidController>.HidInput.LeftStick.PushedButton;
		case HidController.PadNameEnum.RightAxisButton:    return HidControllerBase<HidController>.HidInput.RightStick.PushedButton;
		}
		// Any name not listed above reports no press.
		return false;
	}
	/// <summary>
	/// Level state rather than edge, with no `Enabled` check. Unlisted names return false.
	/// </summary>
	static public bool Hold(HidController.PadNameEnum padName){
		switch (padName) {
		case HidController.PadNameEnum.ButtonRight:        return HidControllerBase<HidController>.HidInput.Button.Right;
		case HidController.PadNameEnum.ButtonDown:         return HidControllerBase<HidController>.HidInput.Button.Down;
		case HidController.PadNameEnum.ButtonUp:           return HidControllerBase<HidController>.HidInput.Button.Up;
		case HidController.PadNameEnum.ButtonLeft:         return HidControllerBase<HidController>.HidInput.Button.Left;
		case HidController.PadNameEnum.ButtonL:            return HidControllerBase<HidController>.HidInput.Button.L;
		case HidController.PadNameEnum.ButtonR:            return HidControllerBase<HidController>.HidInput.Button.R;
		case HidController.PadNameEnum.ButtonZl:           return HidControllerBase<HidController>.HidInput.Button.Zl;
		case HidController.PadNameEnum.ButtonZr:           return HidControllerBase<HidController>.HidInput.Button.Zr;
		case HidController.PadNameEnum.ButtonSelect:       return HidControllerBase<HidController>.HidInput.Button.Select;
		case HidController.PadNameEnum.ButtonStart:        return HidControllerBase<HidController>.HidInput.Button.Start;
		case HidController.PadNameEnum.LeftAxisButton:     return HidControllerBase<HidController>.HidInput.LeftStick.Button;
		case HidController.PadNameEnum.RightAxisButton:    return HidControllerBase<HidController>.HidInput.RightStick.Button;
		}
		return false;
	}

	/// <summary>
	/// Typed as `DATA_AXIS` even though the object behind it is a `DATA_AXIS_EX`, so callers only
	/// see the base members.
	/// </summary>
	static public HidInputData.DATA_AXIS Arrow { get { return HidControllerBase<HidController>.HidInput.Arrow; } }
	
	static public HidInputData.DATA_AXIS RawArrow { get { return HidControllerBase<HidController>.HidInput.RawArrow; } }
	
	static public HidInputData.DATA_AXIS LeftStick { get{ return HidControllerBase<HidController>.HidInput.LeftStick; } }
	
	static public HidInputData.DATA_AXIS Pad       { get{ return HidControllerBase<HidController>.HidInput.Pad;}}
	
	static public HidInputData.DATA_AXIS RightStick{ get{ return HidControllerBase<HidController>.HidInput.RightStick;}}

	/// <summary>
	/// Pressing the attack button while holding cancel is not an attack, but it still counts as
	/// `Enter`.
	/// </summary>
	static public  bool Attack    { get { return Down(HidController.Assign.Attack) && !Hold(HidController.Assign.Cancel);} }

	static public  bool Enter     { get { return Down(HidController.Assign.Attack); } }

	static public  bool Cancel    { get { return Down(HidController.Assign.Cancel); } }
	/// <summary>
	/// Both assigned buttons held at once. Because `Dash` only needs cancel held, both can be true
	/// in the same frame.
	/// </summary>
	static public  bool PassTurn  { get { return Hold(HidController.Assign.Attack) && Hold(HidController.Assign.Cancel); } }
	static public  bool Dash      { get { return Hold(HidController.Assign.Cancel);} }

	static public  bool ItemMenu  { get { return Down(HidController.Assign.ItemMenu);} }

	static public  bool FaceDirection { get { return Hold(HidController.Assign.FaceDirection);} }

	static public  bool ShotArrow { get { return Down(HidController.Assign.ShotArrow);} }
		
	static public  bool Diagonal  { get { return Hold(HidController.Assign.Diagonal);} }

	/// <summary> ガイドプレイ </summary>
	static public  bool GuidePlay  { get { return Hold(HidController.Assign.MinimapChange);} }
	
	static public  bool FangUseSkill { get { return Down(HidController.Assign.FangUseSkill); } }

	static public  bool Minimap { get { return Hold(HidController.Assign.Minimap); } }

	static public  bool Help  { get { return Hold(HidController.Assign.Help); } }

	static public  bool BirdEyeView { get { return Down(HidController.Assign.BirdEyeView); } }

	/// <summary>
	/// Hold the button assigned to `FangUseSkill`, then press Up on the face buttons.
	/// </summary>
	static public bool DebugMenu      { get { return Hold(HidController.Assign.FangUseSkill) && Down(HidController.PadNameEnum.ButtonUp); } }

	// ActiveDebugMenu
	static public bool ActiveDebugMenu       { get { return Hold(HidController.PadNameEnum.ButtonZl) && Down(HidController.PadNameEnum.ButtonZr); } }

	/// <summary>
	/// Fixed-button press wrappers. They go through `Down`, so all of them return false while
	/// `Enabled` is false.
	/// </summary>
	static public  bool Button_Up_Down   { get { return Down(HidController.PadNameEnum.ButtonUp);} }
	static public  bool Button_Left_Down { get { return Down(HidController.PadNameEnum.ButtonLeft);} }
	static public  bool Button_Down_Down { get { return Down(HidController.PadNameEnum.ButtonDown);} }
	static public  bool Button_Right_Down{ get { return Down(HidController.PadNameEnum.ButtonRight);} }
	static public  bool Left_Down        { get { return Down(HidController.PadNameEnum.ButtonZl);}}
	static public  bool Right_Down       { get { return Down(HidController.PadNameEnum.ButtonZr);}}
	static public  bool Left_Shoulder_Down { get { return Down(HidController.PadNameEnum.ButtonL);}}
	static public  bool Right_Shoulder_Down{ get { return Down(HidController.PadNameEnum.ButtonR);}}
	static public  bool LeftStick_Down   { get { return Down(HidController.PadNameEnum.LeftAxisButton);}}
	static public  bool RightStick_Down  { get { return Down(HidController.PadNameEnum.RightAxisButton);}}
	static public  bool Option_Down      { get { return Down(HidController.PadNameEnum.ButtonStart);}}
	static public  bool Select_Down      { get { return Down(HidController.PadNameEnum.ButtonSelect);}}
	static public  bool AnyDown          { get { return IsAnyDown();}}


	public static bool AnyHold {
		get {
			return IsAnyHold ();
		}
	}

	/// <summary>
	/// Face and stick buttons use press edges. The five axis objects are checked through their held
	/// `Down` direction only, so holding any source downward keeps this true on every frame.
	/// </summary>
	public static bool IsAnyDown()
	{
		return 
			(Button_Up_Down || Button_Left_Down || Button_Down_Down || Button_Right_Down
			|| Left_Down || Right_Down
			|| Left_Shoulder_Down || Right_Shoulder_Down
			|| LeftStick_Down         || RightStick_Down
			|| Option_Down         || Select_Down
			|| Arrow.Down || RawArrow.Down || LeftStick.Down || Pad.Down || RightStick.Down);
	}

	/// <summary>
	/// Level check over every button plus any held direction on the five axis objects. `IsAxis`
	/// skips `PadUpdate`, but the `Hold` calls before it do call it.
	/// </summary>
	public static bool IsAnyHold()
	{
		return Hold(HidController.PadNameEnum.ButtonUp) 
			|| Hold(HidController.PadNameEnum.ButtonLeft) 
			|| Hold(HidController.PadNameEnum.ButtonDown) 
			|| Hold(HidController.PadNameEnum.ButtonRight)
			|| Hold(HidController.PadNameEnum.ButtonZl)
			|| Hold(HidController.PadNameEnum.ButtonZr)
			|| Hold(HidController.PadNameEnum.ButtonL)
			|| Hold(HidController.PadNameEnum.ButtonR)
			|| Hold(HidController.PadNameEnum.LeftAxisButton)
			|| Hold(HidController.PadNameEnum.RightAxisButton)
			|| Hold(HidController.PadNameEnum.ButtonStart)
			|| Hold(HidController.PadNameEnum.ButtonSelect)
			|| Arrow.IsAxis || RawArrow.IsAxis || LeftStick.IsAxis || Pad.IsAxis || RightStick.IsAxis;
	}
}
#pragma warning restore 162
