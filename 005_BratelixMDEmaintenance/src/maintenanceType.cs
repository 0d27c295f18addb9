/*
 * Defines two enums with explicit values: maintenance operations, grouped by tens per component
 * (oil, grease, filters, bearings, cooling and so on), and user levels in the user activation
 * matrix.
 */
using System;

namespace Bratelix.MDE.maintenance
{
	//**************************
	//Maintenance type
	//**************************
	[Serializable]
	public enum maintenanceType
	{
		oil_check = 0,
		change_oil = 1,
		lubrication = 9,
		grease_check = 10,
		grease_change = 11,
		niples_lubrication = 12,
		filter_cleaning = 20,
		filter_replace = 21,
		bearings_clean = 30,
		bearings_check = 31,
		bearings_change = 32,
		cooler_check_level = 40,
		cooler_wather_change = 41,
		cleaning_Pinion = 50,
		cleaning_Rack = 51,
		cleaning_BallScrew = 52,
		cleaning_Flange = 53,
		belt_cleaning = 60,
		belt_tension_allignement = 61,
		cleaning_linear_guide = 70,
		dustextraction_brushes_check = 80,
		cleaning = 100,
		filling_level = 101,
		mechanical_check = 102,
		mechanical_adjust = 103,
		temperature_check = 104,
	}

	//**************************
	//User activation level in user activation matrix
	//**************************
	public enum userLevelEnum
	{
		User = 0,
		PowerUser = 1,
		MaintenanceUser = 2,
		FictiveUser = 3,
		/// <summary>
		/// The levels jump from 3 to 8, so casting an int from 4 to 7 gives a value with no named
		/// member.
		/// </summary>
		BratelixTechnician = 8,
		Administrator = 9,
		AdministratorBratelix = 10
	}
}
