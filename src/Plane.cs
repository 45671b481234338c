/*
 * Handles the plane's trigger contacts. Obstacles tagged Enemy and the two collectable clones are
 * removed from the ObstacleManager on their parent and reported to the Jet on this object's
 * parent. Collectables also play a sound and spawn a short-lived effect ahead of the plane.
 */
using UnityEngine;

public class Plane : MonoBehaviour
{
    public GameObject[] _goColloctable;
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Enemy")
        {
            // Disabling the obstacle's collider stops it from firing further triggers.
            col.enabled = false;
            col.transform.parent.gameObject.GetComponent<ObstacleManager>().RemoveObstacleFromList(col.gameObject);
            transform.parent.gameObject.GetComponent<Jet>().PlaneCollidedWithObstacle();
        }
        // Matching relies on Unity's "(Clone)" name suffix, so only instantiated copies of these
        // prefabs count.
        if(col.gameObject.name == "Collectable(Clone)") // Green
        {
            SoundHandler.Instance.PlayGreenCollectSound();
            
            Vector3 v3Pos = transform.position;
            // The effect spawns 15 units ahead along z and is destroyed after 2 seconds.
            v3Pos.z = transform.position.z + 15;
            GameObject go = Instantiate(_goColloctable[0]) as GameObject;
            go.transform.position = v3Pos;
            Destroy(go,2);

            col.transform.parent.gameObject.GetComponent<ObstacleManager>().RemoveObstacleFromList(col.gameObject);
            transform.parent.gameObject.GetComponent<Jet>().AddCollectable(1);
        }
        if(col.gameObject.name == "Collectable2(Clone)") // Red
        {
            SoundHandler.Instance.PlayRedCollectSound();

            Vector3 v3Pos = transform.position;
            v3Pos.z = transform.position.z + 15;
            GameObject go = Instantiate(_goColloctable[1]) as GameObject;
            go.transform.position = v3Pos;
            Destroy(go,2);

            col.transform.parent.gameObject.GetComponent<ObstacleManager>().RemoveObstacleFromList(col.gameObject);
            // Red collectables pass -1 where green ones pass 1.
            transform.parent.gameObject.GetComponent<Jet>().AddCollectable(-1);
        }
    }
    
}
