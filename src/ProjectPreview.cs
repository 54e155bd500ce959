/*
 * Shows the selected template's localised title, description and picture, and refreshes them on
 * each template selection and each language change.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectPreview")]
public class ProjectPreview : MonoBehaviour
{
	public Uni2DSprite sprite;
	
	public gkTextMeshColor templateTitleTextMesh;
	public gkTextMeshColor descriptionTextMesh;
	
	public TemplateList templateList;
	
	void Awake()
	{
		templateList.onTemplateSelection += OnTemplateSelection;
		Language.onLanguageChange += OnLanguageChange;
	}
	
	void OnDestroy()
	{
		templateList.onTemplateSelection -= OnTemplateSelection;
		Language.onLanguageChange -= OnLanguageChange;
	}
	
	void OnLanguageChange()
	{
		UpdatePreview();
	}
	
	void OnTemplateSelection()
	{
		UpdatePreview();
	}
	
	void UpdatePreview()
	{
		string templateFileName = templateList.SelectedTemplateName;
		// The title gets a trailing colon.
		templateTitleTextMesh.SetText(TemplateFilesManager.GetLocalisedTemplateName(templateFileName) + ":");
		descriptionTextMesh.SetText(TemplateFilesManager.GetLocalisedTemplateDescription(templateFileName));
		
		Uni2DSpriteAnimation spriteAnimation = sprite.spriteAnimation;
		// Playing the animation and then setting its speed to zero keeps it on the frame named by
		// the template file name.
		spriteAnimation.Play();
		spriteAnimation.Speed = 0;
		sprite.spriteAnimation.FrameName = templateFileName;
	}
}
