/// <summary>
/// One kind of customer: m_Index is the figure part id of its own look (0..5 female, 6..9 male).
/// </summary>
public class CustomerInfo
{
	public int m_Index;
	public SexType m_Sex;
	public PatientType m_PatientType;
}
