/*
 * Maps a switch code to its key sprite. Digits '0' to '9' use Keys[0] to Keys[9], and lowercase
 * 'a' to 'z' use Keys[10] to Keys[35], so Keys needs at least 36 sprites for those codes.
 */
using UnityEngine;

public class SetKeys : MonoBehaviour {
	public Sprite[] Keys;

    public Sprite GetKey(char code) {
        switch(code) {
            case '0': return Keys[0];
			case '1': return Keys[1];
			case '2': return Keys[2];
			case '3': return Keys[3];
			case '4': return Keys[4];
			case '5': return Keys[5];
			case '6': return Keys[6];
			case '7': return Keys[7];
			case '8': return Keys[8];
			case '9': return Keys[9];
			// Letters follow the digits at 10 plus their place in the alphabet: for example, 'c'
			// gives 12 and 'z' gives 35.
			case 'a': return Keys[10];
			case 'b': return Keys[11];
			case 'c': return Keys[12];
			case 'd': return Keys[13];
			case 'e': return Keys[14];
			case 'f': return Keys[15];
			case 'g': return Keys[16];
			case 'h': return Keys[17];
			case 'i': return Keys[18];
			case 'j': return Keys[19];
			case 'k': return Keys[20];
			case 'l': return Keys[21];
			case 'm': return Keys[22];
			case 'n': return Keys[23];
			case 'o': return Keys[24];
			case 'p': return Keys[25];
			case 'q': return Keys[26];
			case 'r': return Keys[27];
			case 's': return Keys[28];
			case 't': return Keys[29];
			case 'u': return Keys[30];
			case 'v': return Keys[31];
			case 'w': return Keys[32];
			case 'x': return Keys[33];
			case 'y': return Keys[34];
			case 'z': return Keys[35];
            default: return Keys[1000];
        }
    }
}
