/// @file "CPUModel.cs"
/// <summary>
/// Enumeration of known CPU model names.
/// </summary>
public enum CPUModel
{
	/// <summary>
	/// Unknown CPU model name.
	/// </summary>
	Unknown = 0,
	/// <summary>
	/// Intel 80486-DX (25 MHz or 33 MHz) model.
	/// </summary>
	Intel80486_DX_25_33 = 1,
	/// <summary>
	/// Intel 80486-DX (50 MHz) model.
	/// </summary>
	Intel80486_DX_50 = 2,
	/// <summary>
	/// Intel 80486-SX model.
	/// </summary>
	Intel80486_SX = 3,
	/// <summary>
	/// Intel 80486-DX/2 model.
	/// </summary>
	Intel80486_DX2 = 4,
	/// <summary>
	/// Intel 80486-SL model.
	/// </summary>
	Intel80486_SL = 5,
	/// <summary>
	/// Intel 80486-SX/2 model.
	/// </summary>
	Intel80486_SX2 = 6,
	/// <summary>
	/// Intel 80486-DX/2WB (write-back) model.
	/// </summary>
	Intel80486_DX2WB = 7,
	/// <summary>
	/// Intel 80486-DX/4 model.
	/// </summary>
	Intel80486_DX4 = 8,
	/// <summary>
	/// Intel 80486-DX/4WB (write-back) model.
	/// </summary>
	Intel80486_DX4WB = 9,
	/// <summary>
	/// UMC 80486-U5D model.
	/// </summary>
	UMC80486_U5D = 10,
	/// <summary>
	/// UMC 80486-U5S model.
	/// </summary>
	UMC80486_U5S = 11,
	/// <summary>
	/// AMD (80486) 80486-DX/2 model.
	/// </summary>
	AMD_80486_80486DX2 = 12,
	/// <summary>
	/// AMD (80486) 80486-DX/2WB (write-back) model.
	/// </summary>
	AMD_80486_80486DX2WB = 13,
	/// <summary>
	/// AMD (80486) 80486-DX/4 model.
	/// </summary>
	AMD_80486_80486DX4 = 14,
	/// <summary>
	/// AMD (80486) 80486-DX/4WB (write-back) model.
	/// </summary>
	AMD_80486_80486DX4WB = 15,
	/// <summary>
	/// AMD (80486) Élan SC400 model.
	/// </summary>
	AMD_80486_ElanSC400 = 16,
	/// <summary>
	/// AMD (80486) 5x86 model.
	/// </summary>
	AMD_80486_5x86 = 17,
	/// <summary>
	/// AMD (80486) 5x86WB (write-back) model.
	/// </summary>
	AMD_80486_5x86WB = 18,
	/// <summary>
	/// Cyrix 5x86 model.
	/// </summary>
	Cyrix5x86 = 19,
	/// <summary>
	/// Cyrix (Media GX) Media GX model.
	/// </summary>
	CyrixMediaGX = 20,
	/// <summary>
	/// Intel processor (P5 core) A step model.
	/// </summary>
	IntelP5_core_P5_A_step = 21,
	/// <summary>
	/// Intel processor (P5 core) P5 model.
	/// </summary>
	IntelP5_core_P5 = 22,
	/// <summary>
	/// Intel processor (P5 core) P54C model.
	/// </summary>
	IntelP5_core_P54C = 23,
	/// <summary>
	/// Intel processor (P5 core) P24T Overdrive model.
	/// </summary>
	IntelP5_core_P24T_Overdrive = 24,
	/// <summary>
	/// Intel processor (P5 core) P55C model.
	/// </summary>
	IntelP5_core_P55C = 25,
	/// <summary>
	/// Intel processor (P5 core) P54C2 model.
	/// </summary>
	IntelP5_core_P54C2 = 26,
	/// <summary>
	/// Intel processor (P5 core) P55C_25UM model.
	/// </summary>
	IntelP5_core_P55C_25UM = 27,
	/// <summary>
	/// NexGen Nx586 model.
	/// </summary>
	NexGenNx586 = 28,
	/// <summary>
	/// Cyrix (M1) 6x86 model.
	/// </summary>
	Cyrix_M1_6x86 = 29,
	/// <summary>
	/// Cyrix (M2) 6x86MX model.
	/// </summary>
	Cyrix_M2_6x86MX = 30,
	/// <summary>
	/// Geode (GX1) model.
	/// </summary>
	Geode_GX1 = 31,
	/// <summary>
	/// Geode (GX2) model.
	/// </summary>
	Geode_GX2 = 32,
	/// <summary>
	/// Geode (LX) model.
	/// </summary>
	Geode_LX = 33,
	/// <summary>
	/// AMD (K5) SSA5 model.
	/// </summary>
	AMD_K5_SSA5 = 34,
	/// <summary>
	/// AMD (K5) 5k86 (PR-75, PR-90, PR-100, PR-120, PR-133) model.
	/// </summary>
	AMD_K5_5k86_PR120_PR133 = 35,
	/// <summary>
	/// AMD (K5) 5k86 (PR-166) model.
	/// </summary>
	AMD_K5_5k86_PR166 = 36,
	/// <summary>
	/// AMD (K5) 5k86 (PR-200) model.
	/// </summary>
	AMD_K5_5k86_PR200 = 37,
	/// <summary>
	/// AMD (K6) 30 um process model.
	/// </summary>
	AMD_K6_30_um = 38,
	/// <summary>
	/// AMD (K6) 0.25 um process model.
	/// </summary>
	AMD_K6_25_um = 39,
	/// <summary>
	/// AMD (K6-2) model.
	/// </summary>
	AMD_K6_2 = 40,
	/// <summary>
	/// AMD (K6-III) model.
	/// </summary>
	AMD_K6_III = 41,
	/// <summary>
	/// AMD (K6-2+) model.
	/// </summary>
	AMD_K6_2Plus = 42,
	/// <summary>
	/// Centaur (C6) model.
	/// </summary>
	Centaur_C6 = 43,
	/// <summary>
	/// Centaur (C2) model.
	/// </summary>
	Centaur_C2 = 44,
	/// <summary>
	/// Centaur (C3) model.
	/// </summary>
	Centaur_C3 = 45,
	/// <summary>
	/// VIA (C3) (Cyrix M2 core) model.
	/// </summary>
	VIA_C3_Cyrix_M2_core = 46,
	/// <summary>
	/// VIA (C3) (C5A core) model.
	/// </summary>
	VIA_C3_C5A_core = 47,
	/// <summary>
	/// VIA (C3) (C5B core) model.
	/// </summary>
	VIA_C3_C5B_core = 48,
	/// <summary>
	/// VIA (C3) (C5C core) model.
	/// </summary>
	VIA_C3_C5C_core = 49,
	/// <summary>
	/// VIA (C3) (C5N core) model.
	/// </summary>
	VIA_C3_C5N_core = 50,
	/// <summary>
	/// VIA (C3) (C5XL core) model.
	/// </summary>
	VIA_C3_C5XL_core = 51,
	/// <summary>
	/// VIA (C3) (C5P core) model.
	/// </summary>
	VIA_C3_C5P_core = 52,
    /// <summary>
    /// VIA C7 (C5J core) model.
    /// </summary>
    VIA_C3_C5J_core = 53,
	/// <summary>
	/// Rise (mP6) 0.25 um process model.
	/// </summary>
	Rise_mP6_25_um = 54,
	/// <summary>
	/// Rise (mP6) 0.18 um process model.
	/// </summary>
	Rise_mP6_18_um = 55,
	/// <summary>
	/// SiS (55x) model.
	/// </summary>
	SiS_55x = 56,
	/// <summary>
	/// Transmeta Crusoe TM3x00 and TM5x00 model.
	/// </summary>
	TransmetaCrusoe_TM3x00 = 57,
	/// <summary>
	/// Intel processor (P6 core) P6 A step model.
	/// </summary>
	IntelP6core_P6_A_step = 58,
	/// <summary>
	/// Intel processor (P6 core) P6 model.
	/// </summary>
	IntelP6core_P6_P6 = 59,
	/// <summary>
	/// Intel processor (P6 core) P2 0.28 um process model.
	/// </summary>
	IntelP6core_P6_P2_28_um = 60,
	/// <summary>
	/// Intel processor (P6 core) P2 0.25 um process model.
	/// </summary>
	IntelP6core_P6_P2_25_um = 61,
	/// <summary>
	/// Intel processor (P6 core) P2L2cache model.
	/// </summary>
	IntelP6core_P6_P2L2cache = 62,
	/// <summary>
	/// Intel processor (P6 core) P3 0.25 um process model.
	/// </summary>
	IntelP6core_P6_P3_25_um = 63,
	/// <summary>
	/// Intel processor (P6 core) P3 0.18 um process model.
	/// </summary>
	IntelP6core_P6_P3_18_um_256KBL2 = 64,
	/// <summary>
	/// Intel processor (P6 core) P3 0.18 um process model.
	/// </summary>
	IntelP6core_P6_P3_18_um_2MB_L2 = 65,
	/// <summary>
	/// Intel processor (P6 core) P3 0.13 um process model.
	/// </summary>
	IntelP6core_P6_P3_13_um_512KB_L2 = 66,
	/// <summary>
	/// Intel processor (P6 core) PM 0.13 um process model.
	/// </summary>
	IntelP6core_P6_PM_13_um_1MB_L2 = 67,
	/// <summary>
	/// Intel processor (P6 core) PM 0.09 um process model.
	/// </summary>
	IntelP6core_P6_PM_09_um_2MB_L2 = 68,
    /// <summary>
    /// Intel processor (P6 core) PM-DC 65 nm process model.
    /// </summary>
    IntelP6core_P6_PM_DC_65nm_2MB_L2 = 69,
	/// <summary>
	/// Intel processor (P6 core) Core 2 DC 65 nm process model.
	/// </summary>
	IntelP6core_P6_Core2_DC_65nm_4MB_L2 = 70,
	/// <summary>
	/// Intel processor (P6 core) Core 2 SC 65 nm process model.
	/// </summary>
	IntelP6core_P6_Core2_SC_65nm_1MB_L2 = 71,
	/// <summary>
	/// Intel processor (P6 core) Core 2 DC 45 nm process model.
	/// </summary>
	IntelP6core_P6_Core2_DC_45nm_6MB_L2 = 72,
    /// <summary>
    /// AMD (K7) Athlon 0.25 um process model.
    /// </summary>
    AMD_K7_Athlon_25_um = 73,
    /// <summary>
    /// AMD (K7) Athlon 0.18 um process model.
    /// </summary>
    AMD_K7_Athlon_18_um = 74,
	/// <summary>
	/// AMD (K7) Duron (SF core) process model.
	/// </summary>
	AMD_K7_Duron_SF_core = 75,
	/// <summary>
	/// AMD (K7) Athlon TB and Duron MG model.
	/// </summary>
	AMD_K7_Athlon_TB_core = 76,
    /// <summary>
    /// AMD (K7) Athlon processor (PM core).
    /// </summary>
    AMD_K7_Athlon_PM_core = 77,
    /// <summary>
    /// AMD (K7) Duron processor (MG core).
    /// </summary>
	AMD_K7_Duron_MG_core = 78,
	/// <summary>
	/// AMD (K7) Athlon processor (TH and AP cores).
	/// </summary>
	AMD_K7_Athlon_TH_AP_core = 79,
	/// <summary>
	/// AMD (K7) Athlon processor (BT core).
	/// </summary>
	AMD_K7_Athlon_BT_core = 80,
    /// <summary>
    /// AMD (K8) (Athlon 64, et cet) SocketA (754) Revision S1 processor.
    /// </summary>
    AMD_K8_Socket754_S1 = 81,
	/// <summary>
	/// AMD (K8) (Athlon 64, et cet) SocketS1g1 (F) Revision F1 processor.
	/// </summary>
	AMD_K8_Socket940_F1207 = 82,
	/// <summary>
	/// AMD (K8) (Athlon 64, et cet) CG process model.
	/// </summary>
	AMD_K8_CG = 83,
	/// <summary>
	/// AMD (K8) (Athlon 64, et cet) Socket F (1207) / Socket AM2 (940) Revision F2 processor.
	/// </summary>
	AMD_K8_Socket939_AM2 = 84,
	/// <summary>
	/// AMD (K8) (Athlon 64, et cet) Socket F (1207) / Socket AM2 (940) Revision F3 processor.
	/// </summary>
	AMD_K8_SH = 85,
	/// <summary>
	/// AMD (K8) (Athlon 64, et cet) Socket M2 (638) Revision G2 processor.
	/// </summary>
	AMD_K8_DH = 86,
	/// <summary>
	/// AMD (K8) (Athlon 64, et cet) CH process model.
	/// </summary>
	AMD_K8_CH = 87,
	/// <summary>
	/// AMD (K8) (Athlon 64, et cet) Socket AM2 (940) Revision G2 processor.
	/// </summary>
	AMD_K8_JH = 88,
	/// <summary>
	/// AMD (K8) (Athlon 64, et cet) Socket F/1207 (940), Socket AM2 (940) Revision 0.13 um G2 processor.
	/// </summary>
	AMD_K8_BH = 89,
	/// <summary>
	/// AMD (K8L) (Quad FX, et cet) CG process model.
	/// </summary>
	AMD_K8L_RevA = 90,
	/// <summary>
	/// AMD (K8L) (Quad FX, et cet) / Socket AM2 (940) Revision 0.09 um G2 processor.
	/// </summary>
	AMD_K8L_RevB = 91,
	/// <summary>
	/// Intel processor (P4 core) 0.18 um process model.
	/// </summary>
	IntelP4core_18um = 92,
	/// <summary>
	/// Intel processor (P4 core) 0.18 um (another config) process model.
	/// </summary>
	IntelP4core_18um2 = 93,
	/// <summary>
	/// Intel processor (P4 core) 0.13 um process model.
	/// </summary>
	IntelP4core_13um = 94,
	/// <summary>
	/// Intel processor (P4 core) 0.09 um process model.
	/// </summary>
	IntelP4core_09um = 95,
	/// <summary>
	/// Intel processor (P4 core) 0.09 um (another version) process model.
	/// </summary>
	IntelP4core2_09um = 96,
    /// <summary>
    /// Intel processor (P4 core) 65 nm process model (P4 Prescott new core, Family 15 Model 3)
    /// </summary>
    IntelP4core_65nm = 97,
	/// <summary>
	/// Transmeta EfficeonTM8000 130nm model
	/// </summary>
	Transmeta_EfficeonTM8000_130nm = 98,
	/// <summary>
	/// Transmeta EfficeonTM8000 90nm CMS 6.0 model
	/// </summary>
	Transmeta_EfficeonTM8000_90nmCMS6_0 = 99,
	/// <summary>
	/// Transmeta EfficeonTM8000 90nm CMS 6.1 model
	/// </summary>
	Transmeta_EfficeonTM8000_90nmCMS6_1 = 100,
	/// <summary>
	/// Intel Itanium processor model (Merced)
	/// </summary>
	IntelItanium_Merced = 101,
	/// <summary>
	/// Intel Itanium processor model (McKinley)
	/// </summary>
	IntelItanium_McKinley = 102,
	/// <summary>
	/// Intel Itanium processor model (Madison or Deerfield)
	/// </summary>
	IntelItanium_MadisonOrDeerfield = 103,
	/// <summary>
	/// Intel Itanium processor model (Madison)
	/// </summary>
	IntelItanium_Madison = 104,
	/// <summary>
	/// Intel Itanium 2 dual core processor (Montecito)
	/// </summary>
	IntelItanium2DC_Montecito = 105,
	/// <summary>
	/// Intel Xeon (original processor design) processor model
	/// </summary>
	IntelXeon = 106

}
