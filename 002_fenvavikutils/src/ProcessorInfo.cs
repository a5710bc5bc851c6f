/*
 * Enumerations for processor power, type, status and voltage. ProcessorType starts at 1, so a
 * default zero has no name. The VoltageCaps values are distinct bits and can be combined.
 */
namespace fenvavik.utils
{
	public enum PowerManagementCapabilities
	{
		Unknown = 0,
		NotSupported = 1,
		Disabled = 2,
		Enabled = 3,
		PowerSavingModesAuto = 4,
		PowerStateSettable = 5,
		PowerCyclingSupported = 6,
		TimedPowerOnSupported = 7
	}

	public enum ProcessorType
	{
		Other = 1,
		Unknown = 2,
		CentralProcessor = 3,
		MathProcessor = 4,
		DSPProcessor = 5,
		VideoProcessor = 6
	}

	public enum StatusInfo
	{
		Other = 0,
		Unknown = 1,
		Enabled = 2,
		Disabled = 3,
		NotApplicable = 4
	}

	public enum VoltageCaps
	{
		volts5 = 1,
		volts3_3 = 2,
		volts2_9 = 4
	}
}
