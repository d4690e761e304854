/*
 * Fills a splash image toward full, then waits two seconds and loads scene index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
    Image gameName;

    private void Awake()
    {
        gameName=GetComponent<Image>();
    }
    void Start()
    {
        // The fill uses Time.deltaTime and the wait uses scaled time, so both would stall at time
        // scale 0.
        Time.timeScale = 1;
        StartCoroutine(Lazy_loading());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Lazy_loading()
    {
        // Lerp only approaches 1, so the loop stops at 0.985 instead.
        while (gameName.fillAmount < 0.985f)
        {

            gameName.fillAmount = Mathf.Lerp(gameName.fillAmount, 1f,Time.deltaTime);
            yield return  null;
        }
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(1);
    }
}
