/*
 * Sends any trigger hit by an object tagged Item to its parent: an ObstacleBase always gets
 * MustKillEffect with the selected model type, and an ItemBase gets it only when it is a Spring or
 * SpringBed.
 */
using UnityEngine;

public class MustKillCheck : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("Item"))
        {
            if(col.transform.parent.GetComponent<ObstacleBase>() != null)
            {
                ObstacleBase ob = col.transform.parent.GetComponent<ObstacleBase>();
                ob.MustKillEffect(GameData.Instance.selectedModelType);
            } else {
                ItemBase item = col.transform.parent.GetComponent<ItemBase>();
                if(item.itemType == ItemType.Spring || item.itemType == ItemType.SpringBed)
                {
                    item.MustKillEffect(GameData.Instance.selectedModelType);
                }
            }
        }
    }
}
