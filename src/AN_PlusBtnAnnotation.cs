/// <summary>
/// ANNOTATION_NONE is 0, so an unset field means no annotation.
/// </summary>
public enum AN_PlusBtnAnnotation {
	
	ANNOTATION_NONE 	= 0,
	ANNOTATION_BUBBLE 	= 1,
	ANNOTATION_INLINE 	= 2
	
	
}
