// Stand-in for the Anti-Cheat Toolkit: ObscuredInt holds its int and obscures nothing.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		int value;

		public static implicit operator ObscuredInt(int value)
		{
			ObscuredInt obscured;
			obscured.value = value;
			return obscured;
		}
	}
}
