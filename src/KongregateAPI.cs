using UnityEngine;
using System;

[Serializable]
public class KongregateAPI : MonoBehaviour {
   public bool isKongregate;
   public int userId;
   public static string username = "Guest";
   public string gameAuthToken="";
 
   /// <summary>
   /// Called back by the page script once the portal API is ready; the argument is a '|' separated
   /// string of id, username and auth token, so fewer than three parts throws here.
   /// </summary>
   public void OnKongregateAPILoaded(object userInfoString) {
      isKongregate = true;
      
      Debug.Log("ON KONG");
      //Split up the array retrieved from JavaScript
      string[] userInfo = ((string)userInfoString).Split('|');
      
      // The first element of the array is the user's ID, which we can parse as an int.
      userId = int.Parse(userInfo[0]);
      
      // The second element is the user's username
      username = userInfo[1];
      
      // The third element is the user's game auth token, which the server will user to make sure that the user is who she says she is.
      gameAuthToken = userInfo[2];
      
   }
   
      
      
   /// <summary>
   /// Registers this object by its scene name, so the GameObject must be named KongregateAPI for
   /// the page callback to find it.
   /// </summary>
   public void Awake() {
      // Make sure to update this GameObject if we go to a new Scene.
      GameObject.DontDestroyOnLoad(this);
      
      // Make the call to the Kongregate API.
      
      // Note that you must use semi-colons in the call to ExternalEval to make sure that
      // the JavaScript renders properly.  But there's no need to use semi-colons within
      // Unity, even if you need some OCD space discipline in your life.
      
      Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" +
            " kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');" +"}");
         
      

   }
   
   /// <summary>
   /// The stat name and value are fixed, so every call submits the same number.
   /// </summary>
   public void SubmitStats() {
      // Submit 541 as the value for the NameOfStatistic stat defined in your stats admin panel.
      Application.ExternalCall("kongregate.stats.submit", "NameOfStatistic", 541);
   }

   public virtual void Main() {}
}
