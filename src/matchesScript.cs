using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pickup that persists across scene loads and puts item code 3 into the first empty inventory slot
/// when clicked.
/// </summary>
public class matchesScript : MonoBehaviour
{

    private int matches_Index = 3;
    private Scene scene;
    void Awake()
    {
        // Removing before adding keeps the handler from being registered twice on the same object.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
        GameObject.DontDestroyOnLoad(this.gameObject);
        scene = SceneManager.GetActiveScene();
    }
    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Only reacts when the scene it was created in is loaded again; the object is removed once
        // GameMaster.BedRoomClass.isDoorClose is false.
        if (!scene.path.Equals(this.scene.path))
        {
            return;
        }
        if (GameMaster.BedRoomClass.isDoorClose == false)
        {
            Destroy(this.gameObject);
        }
    }
    void OnMouseDown()
    {
        // Row 1 of buttonArray holds item codes for the seven slots; 0 marks an empty slot. If
        // every slot is full, the object stays, so a later click can take it.
        for (int x = 0; x < 7; x++)
        {
            if (GameMaster.buttonArray[1, x] == 0)
            {
                Destroy(this.gameObject);
                GameMaster.buttonArray[1, x] = matches_Index;
                return;
            }
        }

    }
}
