/*
 * Responds to left clicks on this object when the player can control and is within 8 units of it.
 * The first two clicks each play one sound. The third click plays another sound and starts a timed
 * sequence that spawns two prefabs, and every click after that is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pikacu : MonoBehaviour
{
    public GameObject KesikElektrik;
    public GameObject HanliHoca;

    private int clickcount = 0;
    /// <summary>
    /// Set on the third click so the sequence runs only once.
    /// </summary>
    private bool pikaccued = false;


    // Update is called once per frame
    void Update()
    {
        IsClicked();
    }

    public void IsClicked()
    {
        if (pikaccued) return;
        if (!GameManager.Instance.Player.CanControl) return;
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Only a ray whose first hit is this object's own collider counts as a click.
                if (hit.transform.gameObject == gameObject)
                {
                    if (Vector3.Distance(hit.transform.position, GameManager.Instance.Player.transform.position) <= 8f)
                    {
                        // When clickcount is 0 or 1, the short sound plays; when it is 2, the
                        // sequence fires.
                        if (clickcount < 2)
                        {
                            SoundManager.Instance.Play("Pika");
                            clickcount = clickcount + 1;
                        }
                        else
                        {
                            SoundManager.Instance.Play("Pikacu");


                            StartCoroutine(Piikaaacuuu());

                            pikaccued = true;
                        }
                    }
                    else
                    {
                        MessageManager.Instance.Error("Çok uzaktayım");
                    }
                }
            }
        }
    }


    IEnumerator Piikaaacuuu()
    {
        yield return new WaitForSeconds(0.5f);

        // This prefab appears half a second after the click and is destroyed 7.5 seconds later;
        // the second prefab appears three seconds after the click and is not destroyed here.
        var kesik = Instantiate(KesikElektrik, Vector3.zero, Quaternion.identity);
        Destroy(kesik, 7.5f);

        yield return new WaitForSeconds(2.5f);

        var hoca = Instantiate(HanliHoca, new Vector3(-2.91f, -3.77f, 14.12f), Quaternion.Euler(0f, 231f, -3f));

        hoca.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        yield return new WaitForSeconds(5f);

        Debug.Log("böö göster");
    }
}
