/*
 * Builds and tears down a vertical chain of space-mode road sections from a list of section IDs
 * looked up for one level. Init must run first to fill sectionIDList; CreateFirstSection places
 * the first ID at the origin, and each CreateNextSection stacks the next ID above the previous
 * section. Created sections are kept oldest-first in sectionList, which the recycle methods empty
 * from the front.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class CreateSpaceSectionManager : MonoBehaviour {

	public static CreateSpaceSectionManager Instance;

	public Transform setionPrefab;

    public int sectionIndex;

	public int levelID;
	public List<string> sectionIDList = new List<string>();

	List<Section> sectionList=new List<Section>();

	void Awake () {
		Instance=this;
	}

	public void Init(){
		levelID=55555;
		// An empty result is only logged here, so CreateFirstSection then has no entry at index 0
		// to read.
		sectionIDList=LevelRoadData.Instance.GetSectionIDList(levelID);
		if(sectionIDList.Count<1){
			Debug.LogError("no ID Exist");
		}
	}
	
	
	private Section CreateSection(string ID,bool isFirstSection) {
		Transform tran = Instantiate(setionPrefab);
		tran.parent = transform;
        Section section = tran.GetComponent<Section>();
		section.InitByID(ID,isFirstSection);
        sectionList.Add(section);
        return section;
    }

    public void CreateFirstSection() {
        Section section = CreateSection(sectionIDList[0], false);
		section.transform.localPosition = Vector3.zero;
		section.transform.localEulerAngles = Vector3.zero;
    }

    public void CreateNextSection() {
        // The index advances only while it is at most Count-2, so with 3 IDs the calls create
        // indexes 1 and 2 and any further call returns without creating.
        if (sectionIndex <= sectionIDList.Count - 2)
        {
            sectionIndex++;
        }
		else{
			return;
		}

		Section section = CreateSection(sectionIDList[sectionIndex],false);
		// CreateSection has already appended the new section, so Count-2 is the one before it;
		// e.g. previous at y=0 with a start-to-end distance of 20 puts the new section at y=20.
		Section prevSection=sectionList[sectionList.Count-2];
        float sectionLength = Vector3.Distance(prevSection.startPosTran.position, prevSection.endPosTran.position);
        section.transform.localPosition = prevSection.transform.localPosition + Vector3.up * sectionLength;
		section.transform.localEulerAngles = Vector3.zero;
    }

	/// <summary>
	/// Removes the oldest section; on an empty list the indexer throws.
	/// </summary>
	public void RecyclePreSection(){
		sectionList[0].Recycle();
		sectionList.RemoveAt(0);
	}

	public void RecycleAllSection(){
		while (sectionList.Count>0)
		{
			sectionList[0].Recycle();
			sectionList.RemoveAt(0);
		}
        // Resets so the next run starts again from the first ID.
        sectionIndex = 0;
	}

}
