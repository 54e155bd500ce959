using UnityEngine;
using System.Xml.Serialization;

/*
 * ArcPillarSideMeshCreator
 *
 *		Soubor obsahující deklaraci třídy ArcPillarSideMeshCreator, která je potomkem třídy  PillarMeshCreator.
 * Obsahuje funkce pro tvorbu meshe libovolné boční části oblouku.
 */

[System.Serializable]
public class ArcPillarSideMeshCreator : PillarMeshCreator
{

    public ArcPillarSideMeshCreator()
        : base()
    {
    }

    /*
	 * Transformuje vertex grupu a umístí ji na zadanou pozici. 
	 * \param a_rDimensions číselné rozměry, definující velikost modelu
     * \param a_ePillarVertexGroup typ sloupku. Jedna se o vertex grupu, jejiž vertexy budou zmnějeny určitý způsobem
	 * \param a_f3Position absolutní umístění jednoho z vertexů      
     */
    public void TransformPillarVertexGroup(BuildingArcPillarMesh.Dimensions a_rDimensions, PillarMeshCreator.EPillarVertexGroup a_ePillarVertexGroup, Vector3 a_f3Position)
    {
        TransformPillarVertexGroup(a_rDimensions, a_ePillarVertexGroup, a_f3Position, 0.0f);
    }

    /*
	 * Transformuje vertex grupu a umístí ji na zadanou pozici. 
	 * \param a_rDimensions číselné rozměry, definující velikost modelu
     * \param a_ePillarVertexGroup typ sloupku. Jedna se o vertex grupu, jejiž vertexy budou zmnějeny určitý způsobem
	 * \param a_f3Position absolutní umístění jednoho z vertexů      
     * \param a_fRotation požadované natočení vertex grupy
     */
    public void TransformPillarVertexGroup(BuildingArcPillarMesh.Dimensions a_rDimensions, PillarMeshCreator.EPillarVertexGroup a_ePillarVertexGroup, Vector3 a_f3Position, float a_fRotation)
    {
        float fDepth = a_rDimensions.pillarDepth;
        float fClosure = a_rDimensions.pillarClosure;
        Quaternion oRotation = Quaternion.Euler(0.0f, 0.0f, a_fRotation);
        m_rGroupedVertexMesh.TransformVertexGroup(GetVertexGroupIndex(a_ePillarVertexGroup), a_f3Position, oRotation, new Vector3(fClosure, 1.0f, fDepth));
    }
}
