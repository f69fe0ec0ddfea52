/*
 * Item that survives scene loads; when clicked, it writes item code 7 into the first empty
 * inventory slot, where itemBar shows spriteList[6] and sets isVatChungAppear. When the scene it
 * started in loads again, it removes itself once isDoorClose is false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class vatChungScipt : MonoBehaviour
{
    private int vatChung_index = 7;
    private Scene scene;
    void Awake()
    {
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
        // Other scenes are skipped; the handler acts only when the loaded scene's path matches the
        // scene active at Awake.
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
        // First empty slot wins; with all seven slots full the item stays where it is.
        for (int x = 0; x < 7; x++)
        {
            if (GameMaster.buttonArray[1, x] == 0)
            {
                Destroy(this.gameObject);
                GameMaster.buttonArray[1, x] = vatChung_index;
                return;
            }
        }
    }
}
