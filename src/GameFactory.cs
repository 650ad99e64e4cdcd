using UnityEngine;

//Places the game's effects; their art is missing, so each is a blank placeholder that goes after a moment
public class GameFactory {
	public static void Explosion(string size, Vector3 position){
		GameObject explosion = new GameObject("Explosion" + size);
		explosion.transform.position = position;
		Object.Destroy(explosion, 1);
	}

	public static void Spark(Vector3 point, Transform parent){
		GameObject spark = new GameObject("Spark");
		spark.transform.position = point;
		spark.transform.parent = parent;
		Object.Destroy(spark, 1);
	}
}
