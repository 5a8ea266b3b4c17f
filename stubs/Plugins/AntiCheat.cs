// Replaces CodeStage Anti-Cheat Toolkit's obscured types and their detector: each value is kept
// XORed with the crypto key that was current when it was set, beside a plain check copy; reading a
// value whose check copy disagrees (memory edited) reports cheating to the running detector.
using System;
using CodeStage.AntiCheat.Detectors;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		static int cryptoKey = 444444;
		int currentCryptoKey, hiddenValue, fakeValue;

		public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; }

		int Value
		{
			get
			{
				int value = hiddenValue ^ currentCryptoKey;
				if (value != fakeValue) ObscuredCheatingDetector.Detected();
				return value;
			}
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt { currentCryptoKey = cryptoKey, hiddenValue = value ^ cryptoKey, fakeValue = value };
		}
		public static implicit operator int(ObscuredInt value) { return value.Value; }
		public static ObscuredInt operator ++(ObscuredInt input) { return input.Value + 1; }
		public override string ToString() { return Value.ToString(); }
	}

	public struct ObscuredFloat
	{
		static int cryptoKey = 230887;
		int currentCryptoKey, hiddenValue;
		float fakeValue;

		public static void SetNewCryptoKey(int newKey) { cryptoKey = newKey; }

		float Value
		{
			get
			{
				float value = BitConverter.Int32BitsToSingle(hiddenValue ^ currentCryptoKey);
				if (Math.Abs(value - fakeValue) > 0.0001f) ObscuredCheatingDetector.Detected();
				return value;
			}
		}

		public static implicit operator ObscuredFloat(float value)
		{
			return new ObscuredFloat { currentCryptoKey = cryptoKey, hiddenValue = BitConverter.SingleToInt32Bits(value) ^ cryptoKey, fakeValue = value };
		}
		public static implicit operator float(ObscuredFloat value) { return value.Value; }
		public override string ToString() { return Value.ToString(); }
	}

	public struct ObscuredBool
	{
		static byte cryptoKey = 215;
		int currentCryptoKey, hiddenValue;
		bool fakeValue;

		public static void SetNewCryptoKey(byte newKey) { cryptoKey = newKey; }

		bool Value
		{
			get
			{
				bool value = (hiddenValue ^ currentCryptoKey) != 0;
				if (value != fakeValue) ObscuredCheatingDetector.Detected();
				return value;
			}
		}

		public static implicit operator ObscuredBool(bool value)
		{
			return new ObscuredBool { currentCryptoKey = cryptoKey, hiddenValue = (value ? 1 : 0) ^ cryptoKey, fakeValue = value };
		}
		public static implicit operator bool(ObscuredBool value) { return value.Value; }
		public override string ToString() { return Value.ToString(); }
	}
}

namespace CodeStage.AntiCheat.Detectors
{
	/// <summary>
	/// In this stub the detector is a static holder of one callback, unlike the toolkit, where it
	/// is a component on a game object that StartDetection creates.
	/// </summary>
	public static class ObscuredCheatingDetector
	{
		static Action onDetected;

		public static void StartDetection(Action callback) { onDetected = callback; }
		public static void StopDetection() { onDetected = null; }

		// As the toolkit's detector, it reports once and then stops.
		internal static void Detected()
		{
			Action callback = onDetected;
			onDetected = null;
			if (callback != null) callback();
		}
	}
}
