/*
 * Shows one cat object from an inspector-filled list by id and hides the rest; repeating the
 * current id does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cat_Beng_Contr : MonoBehaviour {

    public List<GameObject> Cat_Bengs;

    private int bengid;

    public void ChangeCat(int id)
    {
        if (bengid == id)
            return;
        bengid = id;
        // Id 4 is stored yet leaves the objects unchanged; id 5 shows entry 3, and any other id
        // shows entry id-1, so id 1 shows entry 0.
        if(bengid != 4)
        {
            for(int i=0;i<Cat_Bengs.Count;i++)
            {
                Cat_Bengs[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < Cat_Bengs.Count; i++)
            {
                if(bengid == 5)
                {
                    Cat_Bengs[3].gameObject.SetActive(true);
                }
                else
                {
                    Cat_Bengs[bengid-1].gameObject.SetActive(true);
                }
            }
        }
    }
}
