/*
 * Shows a customer's heart and toy bag effects by enabling their MeshRenderer. For heart effects,
 * the name is also sent as a sprite animation; StopEffectAnim hides only the bag.
 */
using UnityEngine;

public class CustomerEffect  {
 
  public GameObject m_Angry;
  public GameObject m_HeartAnim;
  public GameObject m_ToyBag;
  

  public CustomerEffect()
  {
  }

  public void Init(GameObject heartAnim,GameObject toyBag)
  {
    m_HeartAnim = heartAnim;
    m_ToyBag = toyBag;
    m_Angry = null;
  }

  public void StopEffectAnim()
  {
    MeshRenderer render = (MeshRenderer)m_ToyBag.GetComponent(typeof(MeshRenderer));
    if (null == render) return;
    render.enabled = false;
  }

  /// <summary>
  /// Heart_add and Heart_sub share the heart object and forward their name through SendMessage.
  /// Toy_bag nulls the name, so the bag is only made visible. Any other name does nothing.
  /// </summary>
  public void PlayEffectAnim(string animName)
  {
    GameObject effectObj = null;
    if ("Heart_add" == animName)
    {
      effectObj = m_HeartAnim;
    }
    else if ("Heart_sub" == animName)
    {
      effectObj = m_HeartAnim;
    }
    else if ("Toy_bag" == animName)
    {
      effectObj = m_ToyBag;
      animName = null;
    }
    else
    {
      return;
    }

    if (null == effectObj)
    {
      return;
    }

    MeshRenderer render = (MeshRenderer)effectObj.GetComponent(typeof(MeshRenderer));
    if (null == render) return;

    render.enabled = true;
    if(animName != null) {
      effectObj.SendMessage("Sprite_PlayAnim",animName);
    }
    
  }
}
