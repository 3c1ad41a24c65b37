using System.Collections.Generic;

/// <summary>
/// The ten kinds of customer, keyed as CustomerManage.CreateCustomer names them: a random 1..10
/// gives "Woman1".."Woman6" for 1..6 and "Man1".."Man4" for 7..10 (the tutorial asks for 6 and 10).
/// m_Index is the original figure id (head, hair, neck and body of ClothStaticData and
/// Sprite64StaticData): 0..5 the women, 6..9 the men. Patience is spread over all five types.
/// </summary>
public class CustomerStaticData
{
	private Dictionary<string, CustomerInfo> m_CustomerInfoMap;

	private CustomerStaticData()
	{
		m_CustomerInfoMap = new Dictionary<string, CustomerInfo>();
		InitCustomerInfo();
	}

	private static CustomerStaticData m_pInstance = null;
	public static CustomerStaticData GetSingleTon()
	{
		if (null == m_pInstance)
		{
			m_pInstance = new CustomerStaticData();
		}
		return m_pInstance;
	}

	/// <summary>
	/// Null for an unknown key.
	/// </summary>
	public CustomerInfo GetCustomerInfo(string ID)
	{
		if (null == ID || !m_CustomerInfoMap.ContainsKey(ID))
		{
			return null;
		}
		return m_CustomerInfoMap[ID];
	}

	private void InitCustomerInfo()
	{
		CustomerInfo tmpInfo = null;

		/********************女**********************/
		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 0;
		tmpInfo.m_Sex = SexType.Female;
		tmpInfo.m_PatientType = PatientType.VeryPatient;
		m_CustomerInfoMap.Add("Woman1", tmpInfo);

		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 1;
		tmpInfo.m_Sex = SexType.Female;
		tmpInfo.m_PatientType = PatientType.Patient;
		m_CustomerInfoMap.Add("Woman2", tmpInfo);

		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 2;
		tmpInfo.m_Sex = SexType.Female;
		tmpInfo.m_PatientType = PatientType.Normal;
		m_CustomerInfoMap.Add("Woman3", tmpInfo);

		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 3;
		tmpInfo.m_Sex = SexType.Female;
		tmpInfo.m_PatientType = PatientType.ImPatient;
		m_CustomerInfoMap.Add("Woman4", tmpInfo);

		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 4;
		tmpInfo.m_Sex = SexType.Female;
		tmpInfo.m_PatientType = PatientType.VeryImPatient;
		m_CustomerInfoMap.Add("Woman5", tmpInfo);

		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 5;
		tmpInfo.m_Sex = SexType.Female;
		tmpInfo.m_PatientType = PatientType.Normal;
		m_CustomerInfoMap.Add("Woman6", tmpInfo);

		/********************男**********************/
		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 6;
		tmpInfo.m_Sex = SexType.Male;
		tmpInfo.m_PatientType = PatientType.Patient;
		m_CustomerInfoMap.Add("Man1", tmpInfo);

		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 7;
		tmpInfo.m_Sex = SexType.Male;
		tmpInfo.m_PatientType = PatientType.Normal;
		m_CustomerInfoMap.Add("Man2", tmpInfo);

		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 8;
		tmpInfo.m_Sex = SexType.Male;
		tmpInfo.m_PatientType = PatientType.ImPatient;
		m_CustomerInfoMap.Add("Man3", tmpInfo);

		tmpInfo = new CustomerInfo();
		tmpInfo.m_Index = 9;
		tmpInfo.m_Sex = SexType.Male;
		tmpInfo.m_PatientType = PatientType.VeryImPatient;
		m_CustomerInfoMap.Add("Man4", tmpInfo);
	}
}
