public class GameObjectNames {
	public static string MOOSEMAN = "Mooseman";
}
