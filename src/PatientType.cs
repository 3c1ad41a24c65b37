/// <summary>
/// Five values from VeryPatient (0) to VeryImPatient (4), in this order.
/// </summary>
public enum PatientType
{
	VeryPatient,
	Patient,
	Normal,
	ImPatient,
	VeryImPatient,
}
