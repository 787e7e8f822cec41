/*
 * Keeps this object positioned on the object tagged Player, looking the tag up again whenever the
 * target is missing or inactive.
 */
using UnityEngine;

public class ITSspawnerFollow : MonoBehaviour
{
    public GameObject m_Target;

    

    // Update is called once per frame
    void Update()
    {
        if(m_Target == null)
            m_Target = GameObject.FindGameObjectWithTag("Player");
        if(m_Target && !m_Target.activeSelf)
            m_Target = GameObject.FindGameObjectWithTag("Player");
        if (m_Target)
        {
            transform.position = m_Target.transform.position;
        }
    }
}
