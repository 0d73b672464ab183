using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour; both Unity callbacks are left empty.
/// </summary>
public class GetText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
