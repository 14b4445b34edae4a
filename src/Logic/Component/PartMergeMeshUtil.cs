/*
 * Appends one mesh's vertices, UV array, bone weights, bones, bind poses and per-material triangle
 * lists to shared accumulators that later build a single skinned mesh. It returns false when the
 * mesh is null, or when any submesh with a material slot has no triangles.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Logic.Component
{
	public class PartMergeMeshUtil
	{
		public static bool MergeMeshInto(List<CombineInstance> combineinstances,Mesh fromMesh,Transform[] fromBones,Material[] fromMaterials
			,List<Vector3> vertices,List<Vector2[]> uvs,ref int uvCount
			,List<BoneWeight> boneWeights, List<Transform> bones,List<Matrix4x4> bindposes
			,Dictionary<Material,List<int>> subMeshes,Transform fromTransform,Transform topTransform
		)
		{
			if(fromMesh==null)
				return false;
			// One combine instance per submesh; MergeMesh combines these before replacing the
			// vertices.
			for (int i = 0; i < fromMesh.subMeshCount; i++)
			{
				CombineInstance ci = new CombineInstance();
				ci.mesh = fromMesh;
				ci.subMeshIndex = i;
				combineinstances.Add(ci);
			}
			bool mergeMaterial=true;
			// Offset for this mesh's triangles; with 100 vertices already collected, the triangle
			// (0,1,2) becomes (100,101,102).
			int beginVerterIndex=vertices.Count;
			Vector3[] newVerters=fromMesh.vertices;
			Vector2[] newUv=fromMesh.uv;
			uvCount+=newUv.Length;
			BoneWeight[] newBW=fromMesh.boneWeights;
			Matrix4x4[] newBindPoses=fromMesh.bindposes;
			List<int> boneIndexMap=new List<int>();
			Vector3 OrignalPosition=fromTransform.localPosition;
			Quaternion OriginalRotation=fromTransform.localRotation;
			Vector3 OrignalSale=fromTransform.localScale;
			bool bSimplyConvert=false;
			// A skinned source's local transform is reset for the duration of the merge and
			// restored at the end.
			if(fromBones!=null)
			{
				fromTransform.localPosition=Vector3.zero;
				fromTransform.localRotation=Quaternion.identity;
				fromTransform.localScale=Vector3.one;
			}
			if(fromBones==null || fromBones.Length==0)
				bSimplyConvert=true;
			// A boneless mesh merged after bones exist becomes a single bone: its own transform,
			// one bind pose, and every vertex weighted 1 to bone 0.
			if((fromBones==null || fromBones.Length==0)
			 && bones!=null && bones.Count>0)
			{//这个是武器，需要挂在到骨骼上
				fromBones=new Transform[]{fromTransform};
				Matrix4x4 ltow=fromTransform.worldToLocalMatrix*topTransform.localToWorldMatrix;
				newBindPoses=new Matrix4x4[]{ltow};
				newBW=new BoneWeight[newVerters.Length];
				for(int i=0;i<newVerters.Length;i++)
				{
					newBW[i].boneIndex0=0;
					newBW[i].weight0=1;
				}
			}
			
			
			if(fromBones!=null)
			{
				//映射
				for(int i=0;i<fromBones.Length;i++)
				{
					// Existing bones reuse their index, and new ones are appended together with
					// their bind pose. Example: bones [A,B] and fromBones [B,C] give the map
					// [1,2], with C added.
					int boneindex=0;
					boneIndexMap.Add(i);
					for(;boneindex<bones.Count;boneindex++)
					{
						if(fromBones[i]==bones[boneindex])
						{
							boneIndexMap[i]=boneindex;
							break;
						}
					}
					if(boneindex>=bones.Count)
					{
						boneIndexMap[i]=bones.Count;
						bones.Add(fromBones[i]);
						bindposes.Add(newBindPoses[i]);
					}
				}
			}

			// A mesh without weights adds none, leaving fewer weights than vertices, so MergeMesh
			// skips the assignment.
			if(boneWeights!=null)
			{
				if(newBW!=null && newBW.Length>0)
				{
					for(int i=0;i<newBW.Length;i++)
					{
						BoneWeight bw=new BoneWeight();
						bw.boneIndex0=boneIndexMap[newBW[i].boneIndex0];
						bw.boneIndex1=boneIndexMap[newBW[i].boneIndex1];
						bw.boneIndex2=boneIndexMap[newBW[i].boneIndex2];
						bw.boneIndex3=boneIndexMap[newBW[i].boneIndex3];
						bw.weight0=newBW[i].weight0;
						bw.weight1=newBW[i].weight1;
						bw.weight2=newBW[i].weight2;
						bw.weight3=newBW[i].weight3;
						boneWeights.Add(bw);
					}
				}
			}
			
			// This maps the source's local space into the top object's space, and is applied only
			// to boneless meshes; skinned vertices are appended unchanged.
			Matrix4x4 mt=topTransform.worldToLocalMatrix*fromTransform.localToWorldMatrix;
			if(bSimplyConvert)
			{
				for(int i=0;i<newVerters.Length;i++)
				{
					Vector3 v=newVerters[i];
					newVerters[i]=mt.MultiplyPoint3x4(v);
				}
			}
			vertices.AddRange(newVerters);
			
			uvs.Add(newUv);
			
			// Material slots past the submesh count are ignored. An empty submesh makes the result
			// false, but the loop continues.
			for(int mi=0;mi<fromMaterials.Length;mi++)
			{
				if(mi<fromMesh.subMeshCount)
				{
					int [] fromTris=fromMesh.GetTriangles(mi);
					if(fromTris.Length>0)
					{
						// A null material is never added, so a null slot is skipped before the
						// lookup.
						if(fromMaterials[mi]==null)
							continue;
						if(fromMaterials[mi]!=null && !subMeshes.ContainsKey(fromMaterials[mi]))
						{
							subMeshes.Add(fromMaterials[mi],new List<int>());
						}
						List<int> subtris=subMeshes[fromMaterials[mi]];
						for(int i=0;i<fromTris.Length;i+=3)
						{
							fromTris[i]+=beginVerterIndex;
							fromTris[i+1]+=beginVerterIndex;
							fromTris[i+2]+=beginVerterIndex;
						}
						subtris.AddRange(fromTris);
					}
					else
					{
						mergeMaterial=false;
					}
				}
			}
			if(fromBones!=null)
			{
				fromTransform.localPosition=OrignalPosition;
				fromTransform.localRotation=OriginalRotation;
				fromTransform.localScale=OrignalSale;
			}
			return mergeMaterial;
		}
	}
}
