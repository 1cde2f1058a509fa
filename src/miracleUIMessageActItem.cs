/*
 * Empty component; Unity calls its Start and Update, which do nothing.
 */
using UnityEngine;

public class miracleUIMessageActItem : MonoBehaviour
{


    void Start()
    {
    }


    void Update()
    {
    }



}
