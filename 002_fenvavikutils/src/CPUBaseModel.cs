/// @file "CPUModel.cs"
/// <summary>
/// Enumeration of known 86 CPUBaseModel names.
/// </summary>
public enum CPUBaseModel
{
	// Unknown CPU base model name.
	Unknown = 0,
	// Intel 80486 processor base model.
	Intel80486 = 1,
	// UMC 80486 base model.
	UMC80486 = 2,
	// AMD 80486 base model.
	AMD80486 = 3,
	// Cyrix 5x86 base model.
	Cyrix5x86 = 4,
	// Cyrix Media GX base model.
	CyrixMediaGX = 5,
	// Intel processor (P5 core) base model.
	IntelP5core = 6,
	// NexGen Nx586 base model.
	NexGenNx586 = 7,
	// Cyrix M1 (6x86) base model.
	CyrixM1 = 8,
	// Cyrix M2 (6x86MX) base model.
	CyrixM2 = 9,
	// Geode base model.
	Geode = 10,
	// AMD K5 base model.
	AMDK5 = 11,
	// AMD K6 base model.
	AMDK6 = 12,
	// Centaur base model.
	Centaur = 13,
	// VIA C3 base model.
	VIAC3 = 14,
	// Rise mP6 base model.
	Rise = 15,
	// Silicon Integrated Systems base model.
	SiS = 16,
	// Transmeta Crusoe TM3x00 and TM5x00
	TransmetaCrusoe = 17,
	// Intel processor (P6 core) base model
	IntelP6core = 18,
	// AMD Athlon, Duron, Sempron, 5000 FX, etc (IA32) base model
	AMDK7 = 19,
	// AMD Athlon 64, Althon 64 FX, Sempron, Opteron (IA32 and x86_64) base model
	AMDK8 = 20,
	// AMD ATHLON 64 Dual Core, Sempron Dual Core, Opteron Dual Core base model
	AMDK8L = 21,
	// Intel (IA32) Pentium IV (P4 core) base model
	IntelP4core = 22,
	// Transmeta Efficeon base model
	TransmetaEfficeon = 23,
	// Intel Itanium processor base model (Merced, Madison)
	IntelItanium = 24,
	// Intel Itanium II processor (McKinsey) base model
	IntelItanium2 = 25,
	// Intel Itanium II dual core processor (Montecito) base model
	IntelItanium2DC = 26
}
