using UnityEngine;

/*
 * Classe auxiliar, onde todos os métodos em comum da interface
 * são colocados de forma estática.
 */
public class GUIHelper
{
    //Dimensões do alvo
    private static Vector2 referenceSize = new Vector2(960, 640);

    // Torna relativa as coordenadas ao espaço referenceSize.
    // Se o aspect ratio do alvo não é o mesmo, a escala
    // é ajustada pela altura
    public static void MakeRelative()
    {
        // Scales by height only, so on a wider screen than 960x640 the reference width covers less
        // than the full screen width.
        float scaleFactor = Screen.height / referenceSize.y;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scaleFactor, scaleFactor, 1));
    }

    //Obtém o tamanho relativo ao alvo
    public static Vector2 GetSize()
    {
        return referenceSize;
    }

    //Obtém as coordenadas da tela cheia relativas ao alvo
    public static Rect GetFullscreenRect()
    {
        float scaleFactor = Screen.height / referenceSize.y;
        // Dividing by the height scale gives the whole screen in reference units; for example
        // 1280x720 gives a scale of 1.125 and a rect 1137.8 wide by 640 high.
        return new Rect(0f, 0f, Screen.width / scaleFactor, Screen.height / scaleFactor);
    }

    //Transforma uma posição relativa ao tamanho alvo em posição real na tela
    public static Rect AbsRect(Rect relrect)
    {
        // Expects relrect in fractions from 0 to 1 of the reference size; for example x 0.5
        // becomes 480.
        return new Rect()
        {
            x = relrect.x * referenceSize.x,
            y = relrect.y * referenceSize.y,
            width = relrect.width * referenceSize.x,
            height = relrect.height * referenceSize.y
        };
    }

    /*
     * Utilitário para auxiliar na criação da GUI.
     * O desenho de um objeto GUI como o botão é criado dando
     * coordenadas fixas na tela, o que pode ser doloroso de determinar.
     * 
     * Esse método permite colocar um placeholder na scene, pegar a posição
     * e o tamanho dele, e converter para coordenadas de tela.
     */
    public static Rect PlaceholderToRect(GameObject placeholder)
    {
        Bounds meshBounds = placeholder.renderer.bounds;
        // Hides the placeholder so it is never drawn, which means this can only be called once per
        // placeholder, before it is deactivated.
        placeholder.SetActiveRecursively(false);

        Vector3 min = Camera.main.WorldToScreenPoint(meshBounds.min);
        Vector3 max = Camera.main.WorldToScreenPoint(meshBounds.max);

        float x = min.x;
        // Screen space has y going up from the bottom while GUI space has y going down, so the top
        // edge is taken from max.y and then flipped.
        float y = max.y;
        float width = max.x - x;
        float height = y - min.y;
        y = Screen.height - y;

        // Uses the same height-based scale as MakeRelative so the rect lines up under that GUI
        // matrix.
        float scaleFactor = Screen.height / referenceSize.y;
        x /= scaleFactor;
        y /= scaleFactor;
        width /= scaleFactor;
        height /= scaleFactor;
        
        return new Rect(x, y, width, height);
    }
}
