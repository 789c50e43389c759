/*
 * An untyped ArrayList of recipes, plus a holder that keeps the Recipes reference it is given.
 */
namespace GalviVik.RecipesMaker
{
    public class Recipes : System.Collections.ArrayList
    {
        public Recipes() { }
        
    }

    public class ObjectWithRecipes
    {
        public Recipes recipes;
        public ObjectWithRecipes(ref Recipes recipes)
        {
            this.recipes=recipes;
        }
    }
}
