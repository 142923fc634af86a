/*
 * Loads a showcase particle prefab for a player model, parents it to a named transform inside the
 * model and plays one of its two child particle systems on demand. Init acts only for prefab names
 * listed in psParentName, which maps each to the transform to attach to. FindParent caches its
 * match in foundTran, so Init clears that field before searching. Show hides both systems and then
 * restarts one.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerShowParticleController : MonoBehaviour
{
    public ParticleSystem showPS1;

    public ParticleSystem showPS2;

    private Transform foundTran;

    private Dictionary<string, string> psParentName = new Dictionary<string,string>()
    {
        {"dawa","dawa"},
        {"siwa","Bip001 R Hand"},
    };

    public void Init(int modelId, Transform modelTran)
    {
        string prefabName = ModelData.Instance.GetPrefabName(modelId);
        if (!psParentName.ContainsKey(prefabName))
        {
            return;
        }

        var psPrefab = Resources.Load("PlayerParticle/" + prefabName + "_zhanshi", typeof(GameObject));
        GameObject psObj = Instantiate(psPrefab) as GameObject;
        foundTran = null;
        // If no transform has that name, FindParent returns null and the object is left at the
        // scene root.
        psObj.transform.parent = FindParent(modelTran, psParentName[prefabName]);
        // Reset after parenting so the effect sits at the target transform's origin with unit
        // scale.
        psObj.transform.localPosition = Vector3.zero;
        psObj.transform.localEulerAngles = Vector3.zero;
        psObj.transform.localScale = Vector3.one;

        showPS1 = psObj.transform.FindChild("FX_" + prefabName + "_zhanshi01").GetComponent<ParticleSystem>();
        showPS2 = psObj.transform.FindChild("FX_" + prefabName + "_zhanshi02").GetComponent<ParticleSystem>();

        psPrefab = null;
    }

    private Transform FindParent(Transform parentTran, string name)
    {
        // Depth-first search that stops descending once a match is stored; the first match in
        // pre-order wins.
        if (foundTran != null)
        {
            return foundTran;
        }

        if (parentTran.name.CompareTo(name) == 0)
        {
            foundTran = parentTran;
            return foundTran;
        }

        for (int i = 0; i < parentTran.childCount; i++)
        {
            FindParent(parentTran.GetChild(i), name);
        }

        return foundTran;
    }

    public void Show(int index)
    {
        HideAllParticle();
        // Index 0 plays the first system and any other value plays the second; Stop before Play
        // restarts it from the beginning.
        if (index == 0)
        {
            if (showPS1)
            {
                showPS1.gameObject.SetActive(true);
                showPS1.Stop();
                showPS1.Play();
            }
        }
        else
        {
            if (showPS2)
            {
                showPS2.gameObject.SetActive(true);
                showPS2.Stop();
                showPS2.Play();
            }
        }
    }

    public void HideAllParticle()
    {
        if (showPS1)
        {
            showPS1.gameObject.SetActive(false);
        }
        if (showPS2)
        {
            showPS2.gameObject.SetActive(false);
        }
    }
}
