public enum TaskQuiryType
{
	Common_TASK,
	Pay_TASK,
	Coffee_TASK,
}
