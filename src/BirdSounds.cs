using UnityEngine;

public class BirdSounds : MonoBehaviour
{

    // It may seem silly to allow a script to call a script with nothing in it,
    // but this avoids null pointer exceptions when FMOD isn't installed 
    public void BirdCall () {
    }
}
