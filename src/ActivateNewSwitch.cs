using UnityEngine;

public class ActivateNewSwitch : MonoBehaviour
{
    public GameObject[] inactiveSwitches;
    public bool createNew;
    public int nextToActivate = 0;

    // Update is called once per frame
    void Update()
    {
        // Clearing the flag first means one activation each time it is set.
        if (createNew) {
            createNew = false;
            ActivateSwitch();
        }
    }

    public void ActivateSwitch() {
        // Each activation takes the next inactive switch; nextToActivate must be a valid index.
        inactiveSwitches[nextToActivate].SetActive(true);
        GetComponent<MakeCall>().AddSwitch(inactiveSwitches[nextToActivate++]);
    }
}
