/// @file "CPUVendor.cs"
/// <summary>
/// Enumeration of known 86 CPU vendor names.
/// </summary>
public enum CPUVendor
{
	// Unknown CPU vendor name.
	Unknown = -1,
	// CPU vendor is Intel.
	Intel = 0,
	// CPU vendor is UMC.
	UMC = 1,
	// CPU vendor is AMD.
	AMD = 2,
	// CPU vendor is Cyrix.
	Cyrix = 3,
	// CPU vendor is NexGen.
	NexGen = 4,
	// CPU vendor is Centaur Technology (VIA).
	Centaur = 5,
	// CPU vendor is Rise Technology.
	Rise = 6,
	// CPU vendor is Silicon Integrated Systems.
	Sis = 7,
	// CPU vendor is Transmeta Corporation.
	Transmeta = 8,
	// CPU vendor is National Semiconductor.
	NSC = 9
}
