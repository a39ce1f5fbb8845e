using UnityEngine;
using Mono.Data.Sqlite;


/// <summary>
/// Rebuilds the category 1 level buttons whenever enabled or resumed; a button for level 5 is named
/// 6005question.
/// </summary>
public class PruebaImagenes : MonoBehaviour {

	//Prefabs
	public GameObject LevelButtonWithImage_Prefab;
	
	//Grids
	public GameObject Grid_PruebaImage;
	
	//Scroll
	public GameObject Scroll_PruebaImage;
	
	
	//------------------------------------
	
	void OnApplicationPause(bool pause){
	
		//Si regreso a la aplicacion                                                                                    
		if(!pause){
			// Resuming runs the same full rebuild as enabling.
			OnEnable();
		}
		
	}
	
	
	//Hacer cosas siempre que se active el layer
	void OnEnable(){
	
		// Clear before loading, or every enable would add a second set of buttons.
		DestroyLevelButtons();
		LoadLevelButtons();
		
	}
	
	
	//Eliminar los botones de los niveles
	void DestroyLevelButtons(){

		// The loop ends only because each destroyed child leaves the grid at once; a destroy that
		// kept it parented until frame end would never empty childCount.
		while(Grid_PruebaImage.transform.childCount > 0){
			NGUITools.Destroy(Grid_PruebaImage.transform.GetChild(0).gameObject);
		}
		
		
		Grid_PruebaImage.GetComponent<UIGrid>().Reposition();
	
	}
	
	
	
	//Cargar los botones de los niveles
	void LoadLevelButtons(){
	
		MyDatabaseManager myDatabaseManager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION);
		SqliteDataReader myReader;
		
		
		//Query para buscar todos los datos
		string mySql = "Select * from QUESTION where category=" + 1;
		
		
		//Abrir el query con el reader
		myReader = myDatabaseManager.ExecuteQuery( mySql );
		
		
		//Barrido de los datos consultados
		while(myReader.Read())
        {
            
			//Obtenemos el numero de nivel de la base de datos
			int myLevelNumber = int.Parse(myReader["level"].ToString());
			
			
			//Clonar el boton prefab en Grid_PruebaImage
			GameObject auxLevelButton = NGUITools.AddChild(Grid_PruebaImage, LevelButtonWithImage_Prefab);
			
			
			//Insertar la imagen del boton
			auxLevelButton.GetComponent<MyLevelButtonManager>().Image = "Category" + 1 + "/" + myReader["logo_question"].ToString().Replace(" ", string.Empty);
			
			
			//Darle el numero de nivel
			auxLevelButton.name = (MyGameConstants.PREFIX_LEVEL_BUTTON_ID+myLevelNumber).ToString() + "question";
			
		}
		
		
		//Posicionar los botones de los niveles
		Grid_PruebaImage.GetComponent<UIGrid>().Reposition();
		
		
		//Enderezarle el scroll si no lo ha hecho (agregado en la correccion)
		Scroll_PruebaImage.GetComponent<UIScrollBar>().value = 0;
		
		
		//Cerrar el lector de los datos consultados
		myReader.Close();
		
		
		//Cerrar la base de datos
		myDatabaseManager.CloseSqlConnection();
		
	}
	
	
	
}
