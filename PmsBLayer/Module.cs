/*
 * Declares twenty-seven members valued 0 for Version through 26 for TestDetail, by declaration
 * order.
 */
using System;

namespace PmsBLayer
{
	public enum Module
	{
		Version,
		InfoSend,
		Occupation,
		Specialization,
		Microbiology,
		Medication,
		Surgery,
		Endoscopy,
		Pathology,
		Radiology,
		Test,
		Sign,
		SignResult,
		Diagnosis,
		TestCategory,
		TestParameter,
		SignParameter,
		SignCategory,
		DataType,
		DataTypeValue,
		InterventionalProcedure,
		SignUpdate,
		Plan,
		Note,
		Patient,
		Sport,
		/// <summary>
		/// Adding members after this one leaves every earlier value unchanged.
		/// </summary>
		TestDetail
	}
}
