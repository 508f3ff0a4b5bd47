using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using Rhino.Runtime;

using PrivoTo.BK_Base_Classes;
using Rhino.UI.Gumball;

namespace PrivoTo.BK_Prop_Classes
{
    class Railing_001_Cls
    {
        
        public static void ConstructRailing001_(Rhino.Geometry.Curve pathCrv, int railHeight, int handrailHeight, int offsetHandrail, int offsetLength, int silling, double bevel, int panelSegments, double panelWidth, double panelVOffset, double panelHOffset, int panelType, int metalBarsNumber, double balusterLength, double balusterWidth, double balusterGap, double baseLength, double baseWidth, double baseHeight, double connectionsLength, double connectionsWidth, double supportLength, double supportWidth, double supportsOffset, Rhino.Geometry.Curve railTop, Rhino.Geometry.Point3d anchorPt,
            out List<Rhino.Geometry.Brep> rBase, out List<Rhino.Geometry.Brep> rBaluster, out List<Rhino.Geometry.Brep> rConnections, out Rhino.Geometry.Brep rTopRail, out List<Rhino.Geometry.Brep> rMiddleRails, out List<Rhino.Geometry.Brep> rSupports, out List<Rhino.Geometry.Brep> rPanel)
        {
            // OFFSET OF PRIMITIVES AND MODIFICATION FOR PANELTYPE ====================
           
            if (panelType == 1)                                                         //Offset of HorizontalBars and modification of connectionOffset for SURE GLASS
            {
                // For panel type 1 the panel spans are shortened by half a connection length at
                // each end, so the metal bar frames stop short of the balusters.
                panelHOffset +=connectionsLength/2;
                // With supportsOffset at zero, the supports for panel type 1 sit directly on the
                // span ends and their depth becomes panelHOffset alone.
                supportsOffset= 0;
            }



            // BASEPLATES and CONECTIONS and PANEL SEGMENTS =======================================
            if (offsetLength <= 0 || offsetLength >= pathCrv.GetLength()/2) { throw new Exception("Offset Length must be between  0 and half of the path Curve length"); }
            // The exception above guarantees that trimming offsetLength from the path still leaves
            // a curve of positive length for the posts.
            Curve modifPathCrv = PrivoTo.BK_Base_Classes.SubCurveWithOptions_Cls.TrimCurveDinamically_(pathCrv, offsetLength, 0);      //Modif Path Curve para el largo de la baranda

            Point3d[] divPts;
            // The ends are included, so panelSegments spans give panelSegments+1 post positions,
            // and divPts lines up index by index with crvParams.
            double [] crvParams = modifPathCrv.DivideByCount(panelSegments, true, out divPts);                  //Params de los elementos de la baranda a lo largo del curvepath

            // Each post frame is built from the tangent at its own parameter, so posts on a curved
            // path turn with the curve.
            List<Vector3d> crvTangents = new List<Vector3d>();                                                  //Lista de tangentes para obtener ejes X
            foreach (double p in crvParams)
            {
                Vector3d tangent = modifPathCrv.TangentAt(p);
                crvTangents.Add(tangent);
            }



            // CONEXIONES and BASE y SEGMENTOS PARAMBALAUSTRE ---------------------------------
            Vector3d vecGravity = Rhino.Geometry.Vector3d.ZAxis;                                                    //Vector de referencia
            List<Plane> basePlanes = new();

            for (int i = 0; i < crvTangents.Count(); i++)                                                       //Lista de planos 1 para base y conexiones
            {
                // The Y axis is the horizontal perpendicular to the tangent. On a level path this
                // makes the plane normal point straight up, and the base plates and balusters use
                // that normal as their extrusion direction.
                Plane plane = new(divPts[i], crvTangents[i],-Rhino.Geometry.Vector3d.CrossProduct(crvTangents[i], vecGravity));
                basePlanes.Add(plane);
            }


                // BASE
            List<Brep> rBaseplate = new List<Brep>();                                                                //Lista de slots para guardar BASE
            for (int i = 0; i < basePlanes.Count(); i++)                                                            //Acceso a cada plano de la lisa1
            {
                // The plate is centred on the post point, with its length along the path and its
                // width across it.
                Rectangle3d baseRec = new(basePlanes[i],new Interval(-baseLength/2,baseLength/2),new Interval(-baseWidth/2,baseWidth/2));
                Brep baseFac = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(baseRec.ToNurbsCurve(), Rhino.Geometry.Vector3d.ZAxis, baseHeight, bevel);
                rBaseplate.Add(baseFac);
            }

                // CONEXIONES
            List<Plane> conexPlanes = new();                                                                     //lista2 de planos para ubicar conexiones
            foreach(Plane p in basePlanes)                                                                          //Acceso a cada plano de la lisa1
            {
                Point3d crvOrigin = p.Origin;                                                                       //crvOrigin toma resultado de acceder al origen de p=basePlanes
                // The connection starts at railHeight, which is where the balusters end, and
                // extrudes handrailHeight upward. Its top therefore lies at
                // railHeight+handrailHeight, the same height the top rail path is lifted to.
                Plane conexPlane = new(new Point3d(crvOrigin.X,crvOrigin.Y,crvOrigin.Z+railHeight), p.XAxis,p.YAxis);
                conexPlanes.Add(conexPlane);
            }

            List<Brep> rConexions = new List<Brep> ();                                                              //Lista de slots para guardar CONEXIONS
            for (int i = 0;i < conexPlanes.Count(); i++)
            {
                Rectangle3d conexionRec = new(conexPlanes[i],new Interval(-connectionsLength/2,connectionsLength/2),new Interval(-connectionsWidth/2,connectionsWidth/2));
                Brep conexionFac = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap (conexionRec.ToNurbsCurve(),Rhino.Geometry.Vector3d.ZAxis, handrailHeight, bevel);
                rConexions.Add(conexionFac);
            }
                                                                                                                    //Lista1 de planos para ubicar segmentos de baranda
            //---- Modif Planes
                List<Plane> plInters2 = new List<Plane>();                                                          //Lista para guardar planos de BalausterIntersection
                foreach(Plane p in basePlanes)
                {
                    // The pair of balusters sits symmetric about the post point along the tangent.
                    // Their centres are ±(balusterLength/2+balusterGap/2) from it, so the clear
                    // gap between them is exactly balusterGap. For example, length 4 and gap 2 put
                    // the centres at ±3 and the inner faces at ±1.
                    Vector3d vec1 = p.XAxis * (balusterLength/2 + balusterGap/2);
                    // Lifting by baseHeight starts each baluster on top of the base plate.
                    Vector3d vec2 = p.ZAxis * baseHeight;
                    Point3d p2ndPlane = p.Origin + vec1 + vec2;
                    Plane p2 = new Plane(p2ndPlane,p.XAxis,p.YAxis);
                    plInters2.Add(p2);
                }
            //---- ---- 
            List<Brep> balust1Obj = new List<Brep>();                                                            //Lista para guardar balausters1
            for(int i =0; i < plInters2.Count(); i++)                                                               //Acceso a cada plano de la lisa1
            {
                Rectangle3d ballustRec = new (plInters2[i],new Interval(-balusterLength/2,balusterLength/2),new Interval(-balusterWidth/2,balusterWidth/2) );
                // The extrusion height railHeight-baseHeight makes the baluster top land at
                // railHeight.
                Brep balaustFac = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(ballustRec.ToNurbsCurve(), Rhino.Geometry.Vector3d.ZAxis, railHeight-baseHeight, bevel);
                balust1Obj.Add(balaustFac);
            }

            // SEGMENTO de BARANDA 2ndo PLANE
            List<Plane> plInters1 = new List<Plane>();                                                              //Lista para guardar planos de BalausterIntersection
            foreach(Plane p in basePlanes)
            {
                Vector3d vec1 = p.XAxis * (balusterLength/2 + balusterGap/2);
                Vector3d vec2 = p.ZAxis * baseHeight;
                Point3d p2ndPlane = p.Origin - vec1 + vec2;
                Plane p2 = new Plane(p2ndPlane,p.XAxis,p.YAxis);
                plInters1.Add(p2);
            }

            List<Brep> balust2Obj = new List<Brep>();                                                           //Lista para guardar balausters2
            List<Curve>rec1List = new();
            for(int i =0; i < plInters1.Count(); i++)                                                            //Acceso a cada plano de la lista2
            {
                Rectangle3d ballustRec = new (plInters1[i],new Interval(-balusterLength/2,balusterLength/2),new Interval(-balusterWidth/2,balusterWidth/2) );
                Brep balaustFac = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(ballustRec.ToNurbsCurve(), Rhino.Geometry.Vector3d.ZAxis, railHeight-baseHeight, bevel);
                balust2Obj.Add (balaustFac);
                // Only the rear baluster outlines are kept. The first one is reused below as the
                // cross-section of the middle rails.
                rec1List.Add(ballustRec.ToNurbsCurve());
            }

            // JOIN OBJECTS BALAUSTERSw1/w2

            List<Brep> rBalusters = new();                                                                      //Lista para guardar los Balausters0 y 1
            // For each post the rear baluster is added first and then the front one, so the output
            // list alternates in pairs per post.
            for(int i = 0; i < balust1Obj.Count; i++)                                                           //Iteración en cada obj de balust1Obj y balust2Obj
            {
                rBalusters.Add(balust2Obj[i]);                                                                  //Agregar los elementos de Balaustrer1 y Balaustrer2 a lista Balausters
                rBalusters.Add(balust1Obj[i]);
            }




            //TOP RAIL SECTION  =======================================================
            
            Plane plBasePlane = basePlanes[0];                                                                  //Acceder al plano 0 de la baseline
            // This lifts the whole uncut path, not the trimmed one, so the top rail runs past the
            // end posts. It is then extended further by offsetHandrail at both ends.
            Transform moveToOrigin = Transform.Translation(plBasePlane.ZAxis * (railHeight + handrailHeight));  //Mover base path
            Curve movedPathCrv = (Rhino.Geometry.Curve)pathCrv.Duplicate();                                     //Duplicar curva original
            movedPathCrv.Transform(moveToOrigin);                                                               //Transformar curva original
            Curve extModifPathCrv = movedPathCrv.Extend(CurveEnd.Both, offsetHandrail, CurveExtensionStyle.Smooth);  //Extender curva original
           
            //----- ----- CREATE SECTION PROFILE ON POINT 0
            Vector3d xVec = Rhino.Geometry.Vector3d.CrossProduct(extModifPathCrv.TangentAtStart,vecGravity);    //X perpendicular to Tangent y gravity 
            // The profile plane has X horizontal across the path and Y vertical. The profile's y=0
            // edge therefore rests on the rail path at the top of the connections.
            Plane pl2 = new (extModifPathCrv.PointAtStart, xVec,vecGravity);                                    //Plano 2 - Plano perpendicular al CurvStart

            // The first and last points are equal, so the profile is closed, which the solid sweep
            // needs.
            List<Point3d> pts2 = new List<Point3d>()                                                            //Puntos que conforman el perfil
            {
            new Point3d(-2.822616, 2.610688, 0.0),
            new Point3d(-2.720155, 2.713161, 0.0),
            new Point3d(-2.580191, 2.750649, 0.0),
            new Point3d(-2.223946, 2.75067, 0.0),
            new Point3d(-2.223946, 3.102517, 0.0),
            new Point3d(-2.186444, 3.242471, 0.0),
            new Point3d(-2.083983, 3.344931, 0.0),
            new Point3d(-1.944019, 3.382446, 0.0),
            new Point3d(1.944008, 3.382446, 0.0),
            new Point3d(2.083973, 3.344938, 0.0),
            new Point3d(2.186433, 3.242479, 0.0),
            new Point3d(2.223937, 3.102511, 0.0),
            new Point3d(2.223938, 2.750664, 0.0),
            new Point3d(2.580182, 2.750665, 0.0),
            new Point3d(2.720147, 2.713157, 0.0),
            new Point3d(2.822607, 2.610698, 0.0),
            new Point3d(2.86011, 2.470737, 0.0),
            new Point3d(2.860115, 4.9095e-06, 0.0),
            new Point3d(-2.860115, -4.9095e-06, 0.0),
            new Point3d(-2.860119, 2.470721, 0.0),
            new Point3d(-2.822616, 2.610688, 0.0),
            };
            Plane plGen = new(new Point3d(0,0,0),Rhino.Geometry.Vector3d.XAxis, Rhino.Geometry.Vector3d.YAxis);             //Plano general para construir perfil
           

            Curve SectionProfileCrv = PrivoTo.BK_Base_Classes.KinkyCurve_Cls.CreateKinkyCurve_(pts2, 0);                 //Curva para crear perfil   
            Transform basePlaneToyPlane = Transform.PlaneToPlane(plGen,pl2);                                                //Plano inicial a movido
            SectionProfileCrv.Transform(basePlaneToyPlane);                                                                 //Movimiento a plano 
            Brep topRailBrep = PrivoTo.BK_Base_Classes.SweepSolidAlongRail_Cls.SweepSolid_(SectionProfileCrv, extModifPathCrv, 0);         //Crear solido a lo largo de path original

            if (railTop != null)                                                                                            //Railtop PROFILE
            {
                // An anchor point at the world origin is treated as not supplied, so a custom
                // profile drawn around the origin is rejected.
                if(anchorPt.X==0 && anchorPt.Y==0 && anchorPt.Z==0)
                {
                    throw new Exception("Please, provide an anchor point for \"Railtop Profile\" in slot \"Anchor Point\"");
                }
                
                // The anchor point is mapped onto the start of the rail path using the same axes
                // as the built-in profile. The custom profile's local Y therefore becomes
                // vertical.
                Transform tr = Transform.PlaneToPlane(new Plane(anchorPt, new Vector3d(1,0,0), new Vector3d(0,1,0)), pl2);
                
                // This transforms the caller's curve in place rather than a copy.
                railTop.Transform(tr);
                
                topRailBrep = PrivoTo.BK_Base_Classes.SweepSolidAlongRail_Cls.SweepSolid_(railTop, extModifPathCrv, 0);
            }
            // BALUSTERS SECTION =====================================

            Curve extModifPathCrv2 = modifPathCrv.Extend(CurveEnd.Both, balusterGap/2 + balusterLength/2, CurveExtensionStyle.Smooth);  //Extender curva original2
            // The first rear baluster outline is reused as the rail cross-section, and the
            // transform below changes that list entry itself.
            Curve modifPathcrvSupport = rec1List[0];          //is the profile now

            Vector3d ctangent=Vector3d.CrossProduct(extModifPathCrv2.TangentAtStart,vecGravity);//perpendicular to curve
            // This plane's X axis is gravity, so every MovUp translation below is a vertical
            // offset.
            Plane plsupports=new Plane(extModifPathCrv2.PointAtStart,vecGravity,-ctangent);//plane for transform feature profile
            Transform mobplaneFirstBasePl = Transform.PlaneToPlane(plInters1[0],plsupports);       //we move the initial profile to the vertical position

            modifPathcrvSupport.Transform(mobplaneFirstBasePl);    //lo movemos

            // Only the first brep of the sweep is used. If the sweep returns nothing, Sections[0]
            // throws.
            Brep [] Sections=Brep.CreateFromSweep(extModifPathCrv2,modifPathcrvSupport,false,0.01); //creates the sections

            //to place the rails upon the base we move them up
            Transform MovUp=Transform.Translation(plsupports.XAxis*(silling+balusterLength/2));
            Transform MovUp2=Transform.Translation(plsupports.XAxis*(silling+balusterLength/2+balusterGap+balusterLength));
            Transform MovUp3=Transform.Translation(plsupports.XAxis*(railHeight-balusterLength/2-balusterGap-balusterLength));
            Transform MovUp4=Transform.Translation(plsupports.XAxis*(railHeight-balusterLength/2));

            List<Brep> BrepStruct=new(); //creates the struct of the middle rails..

            //lest make them spawn in different planes
            Brep M1=(Sections[0].Duplicate()) as Brep;
            M1.Transform(MovUp);
            Brep M2=(Sections[0].Duplicate()) as Brep;
            M2.Transform(MovUp2);
            Brep M3=(Sections[0].Duplicate()) as Brep;
            M3.Transform(MovUp3);
            Brep M4=(Sections[0].Duplicate()) as Brep;
            M4.Transform(MovUp4);
            //we add them in a list
            BrepStruct.Add(M1);BrepStruct.Add(M2);BrepStruct.Add(M3);BrepStruct.Add(M4);

            // THE PANELS SECTION

            Plane plonCrv=basePlanes[0];

            // silling+2·balusterLength+balusterGap is the top face of the second middle rail. The
            // panels start panelVOffset above it.
            Transform moveToOrigin2=Transform.Translation(plonCrv.ZAxis*(silling+2*balusterLength+balusterGap+panelVOffset));  //Move Allthepanels to top
            
            Curve ctrans =(Curve)extModifPathCrv2.Duplicate() as Curve;  //dupliccate original
            ctrans.Transform(moveToOrigin2);                //lo movemos hacia arriba

            //create param para lower base

            List<double>cparams2= new List<double>();
            foreach(Point3d p in divPts)
            {
              double t;
              // The post points lie on the unlifted curve and are projected onto the lifted copy,
              // so the cuts fall above each post.
              ctrans.ClosestPoint(p, out t);
              cparams2.Add(t);
            }

            double prev=0;                  //this reusable parameter will make the  trimming each anterior param and the next

            List<Curve>PanelsCrvSeg=new();

            foreach(double d in cparams2)
            {
                // Each cut runs from the previous post to the current one. The first cut runs from
                // the start of the extended curve to the first post.
                Curve s=ctrans.Trim(prev,d);
              PanelsCrvSeg.Add(s);            //add them in a list
              prev=d;
            }
            
            Curve ss=ctrans.Trim(prev,1);
            // This last piece runs from the final post to the end of the extension.
            PanelsCrvSeg.Add(ss);           //to the end we add the remaining part...i.e. prev to the end  
            
            // The pieces before the first post and after the last post lie on the extensions.
            // Removing them leaves exactly panelSegments spans between posts.
            if (PanelsCrvSeg.Count > 0)                                                                      //Remove first and last segment
            {
                PanelsCrvSeg.RemoveAt(0);
                PanelsCrvSeg.RemoveAt(PanelsCrvSeg.Count-1);
            }

            //again as a final hack we trim the members so that the bars intersects the baller...

            List<Curve> PanelsCrvSegTrimmed=new();
            foreach(Curve c in PanelsCrvSeg)
            {
                 // balusterGap/2+balusterLength is the distance from the post centre to the outer
                 // baluster face. Trimming by that plus panelHOffset leaves a horizontal clearance
                 // at each end of the panel.
                 Curve m = PrivoTo.BK_Base_Classes.SubCurveWithOptions_Cls.TrimCurveDinamically_(c, balusterGap/2+balusterLength+panelHOffset,0);
                PanelsCrvSegTrimmed.Add(m);     //this adds the  members to a list
            }

            // crate planes for supports
            List<Plane> profilePls= new();
            List<Brep> Supports=new();
            List<Brep> horSuppp =new();
            List<Rectangle3d> horSuppRect=new();

            foreach(Curve seg in PanelsCrvSegTrimmed)                                                                   //Iteration for each panelSegment
            {
                Point3d o1 = seg.PointAtStart;
                Point3d o2 = seg.PointAtEnd;
                double mid=(seg.Domain.Mid);
                Point3d o3 = seg.PointAt(mid);
                Vector3d vec1 = seg.TangentAtStart;
                Vector3d vec2 = seg.TangentAtEnd;
                Vector3d vec3 = seg.TangentAt(mid);
                
                Plane p1 = new Plane(o1,vecGravity,Rhino.Geometry.Vector3d.CrossProduct(vec1,vecGravity));              //Planes for supports
                Plane p2React = new Plane(o2,vecGravity,Rhino.Geometry.Vector3d.CrossProduct(vec2,vecGravity));
                Plane p3 = new Plane(o3,vec3,Rhino.Geometry.Vector3d.CrossProduct(vec3,vecGravity));

                profilePls.Add(p1);
                profilePls.Add(p2React);
                profilePls.Add(p3);

                // The end supports are pushed supportsOffset into the span, and their depth
                // supportsOffset+panelHOffset reaches back toward the baluster.
                Transform translate1 = Rhino.Geometry.Transform.Translation(p1.ZAxis * supportsOffset);                     //Translation vector for p1, L/L offset
                p1.Transform(translate1);
                Transform translate2 = Rhino.Geometry.Transform.Translation(-p2React.ZAxis * supportsOffset);                //Translation vector for p2, L/L offset
                p2React.Transform(translate2);

                Transform translate3 = Rhino.Geometry.Transform.Translation(-p3.ZAxis * (supportsOffset));                    //Translation vector for p3, L/L
                p3.Transform(translate3);

                Rectangle3d recAuxSpp1 = new(p1,new Interval(-supportLength/2,supportLength/2),new Interval(-supportWidth/2,supportWidth/2));  //Suport rectangle 1
                Brep suport1 = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(recAuxSpp1.ToNurbsCurve(),p1.ZAxis,-(supportsOffset + panelHOffset), bevel);
                
                Rectangle3d recAuxSpp2 = new(p2React,new Interval(-supportLength/2,supportLength/2),new Interval(-supportWidth/2,supportWidth/2));  //Suport rectangle 2 for bal
                Brep suport2 = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(recAuxSpp2.ToNurbsCurve(),p2React.ZAxis,(supportsOffset + panelHOffset), bevel);

                Rectangle3d recAuxSpp3 = new(p3,new Interval(-supportLength/2,supportLength/2),new Interval(-supportWidth/2,supportWidth/2));  //Suport rectangle 3 for bal
                Brep suport3 = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(recAuxSpp3.ToNurbsCurve(),p3.ZAxis,(supportsOffset + panelVOffset), bevel);
             
             //apendix recs to create the profiles for horizontals

                //cutting moved plane is very hacky I do not recomend
                Transform moveHorRect = Transform.Translation(p3.ZAxis*-(railHeight-(silling+2*balusterGap+4*balusterLength+panelVOffset+supportsOffset )));//length calculators
                Rectangle3d pp31 = new(p3,new Interval(-supportLength/2,supportLength/2),new Interval(-supportWidth/2,supportWidth/2));
                pp31.Transform(moveHorRect); //movesthe plane to a nres space

                Brep suport4 = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(pp31.ToNurbsCurve(),p3.ZAxis,(supportsOffset + panelVOffset), bevel);//creates the profile

                // This moves the two end supports by half the panel height along p3's normal.
                Transform moveSupports= Transform.Translation(p3.ZAxis*-(railHeight-(silling+2*balusterGap+4*balusterLength+2*panelVOffset))/2); //moves the supports up and down

                suport1.Transform(moveSupports);
                suport2.Transform(moveSupports);

                horSuppRect.Add(pp31);
                Supports.Add(suport1);
                Supports.Add(suport2);
                Supports.Add(suport3);
                Supports.Add(suport4);

                horSuppp.Add(suport1);      
                horSuppp.Add(suport2);
            }

            //so I add  stuff to create the fake profile that is the Horizontal central bars
            List<Plane> hsupPla1= new();
            List<Surface>panelSrfs=new();
            List<Brep>HSupprts=new();

            //lets add srf...
            foreach(Curve p in PanelsCrvSegTrimmed)
            {
                double mid= (p.Domain.T1+p.Domain.T0)/2;    //mid of segment
                //creates planes for the rectangle...
                Point3d pt= p.PointAt(mid);
                Vector3d vec1=p.TangentAt(mid);
                // Crossing Z with the tangent gives a horizontal normal across the path, so the
                // panel is extruded vertically by H.
                Vector3d vec2= Rhino.Geometry.Vector3d.CrossProduct(Vector3d.ZAxis, vec1);
                Plane pln = new Plane(pt, vec1, vec2);

                hsupPla1.Add(pln);

                //we creates the srf
                Surface surf=Surface.CreateExtrusion(p,pln.ZAxis*(railHeight-(silling+2*balusterGap+4*balusterLength+2*panelVOffset)));
                panelSrfs.Add(surf);

                //offset the surface to both sides

                Surface hStrMov=surf.Offset(panelWidth/2,0.01);
                Surface hStrMovn=surf.Offset(-(panelWidth/2),0.01);
                //makes a list of breps to join breps
                List<Brep> PreDebug = new();

                // edges of both offset surfaces
                Curve[] curves=hStrMov.ToBrep().DuplicateEdgeCurves();   
                Curve[] curvesn=hStrMovn.ToBrep().DuplicateEdgeCurves();   

                PreDebug.Add(Brep.CreateFromSurface(hStrMov));
                PreDebug.Add(Brep.CreateFromSurface(hStrMovn));

                // Each ruled side joins the matching edges of the two offsets. This relies on both
                // offsets listing their edges in the same order.
                for(int i = 0 ; i < curves.Length; i++)  //for each edge create a srf to close 
                {
                    NurbsSurface r= NurbsSurface.CreateRuledSurface(curves[i],curvesn[i]);
                    PreDebug.Add(Brep.CreateFromSurface(r));
                }

                Brep[] dem = Brep.JoinBreps(PreDebug,0.01 ); //Join breps
                // Only the first joined brep is kept as the panel.
                HSupprts.Add(dem[0]);
            }

            //----

            //segments for the bars
            List<Curve>rec2List = PanelsCrvSegTrimmed;

            //edge curves of the panel surfaces
            List<Curve>netLine= new();
            foreach(Surface srf in panelSrfs)
            {
                Curve[] curves=srf.ToBrep().DuplicateEdgeCurves();
                netLine.AddRange(curves);
            }

            //we make the bars for the metal profile
            List<Brep> bb =new();
            List<Brep> puntal=new();

            //now each section gets a profile for each element..
            foreach(Curve c in rec2List)
            {
                Point3d[] pts=new Point3d[0]{};

                // The ends are included, so each span gets metalBarsNumber+1 vertical bars. Their
                // height H matches the panel opening.
                double[]parms=c.DivideByCount(metalBarsNumber, true, out pts);
                //makes a lot of planes
                foreach(double d in parms)
                {
                    Vector3d ivec1 = c.TangentAt(d);    //make tangents
                    Vector3d iivec1 = Vector3d.CrossProduct(ivec1,Vector3d.ZAxis);    //make crossPt
                    // IndexOf returns the first equal parameter, which picks the point returned
                    // alongside that parameter.
                    Plane fakePlane = new(pts[parms.ToList().IndexOf(d)], ivec1 ,iivec1);   //make plane for the profile

                        Rectangle3d frontercon= new(fakePlane,new Interval(-connectionsLength/2,connectionsLength/2),new Interval(-connectionsWidth/2,connectionsWidth/2));  //creates profile
                    Brep mov = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(frontercon.ToNurbsCurve(), Rhino.Geometry.Vector3d.ZAxis, railHeight-(silling+2*balusterGap+4*balusterLength+2*panelVOffset), bevel); //creates profiel
                    bb.Add(mov);                                                                                                                                //adds profile to a list
                }

            //creates a singlePlane

            Plane ifirst = new(c.PointAtStart, Vector3d.CrossProduct(c.TangentAtStart,Vector3d.ZAxis),Vector3d.ZAxis); //new plane for the SURE GLASS profile
            Rectangle3d ffirst= new(ifirst,new Interval(-connectionsWidth/2,connectionsWidth/2),new Interval(-connectionsLength/2,connectionsLength/2)); //another profile the SURE GLASS TYPO

            // Each span gets two identical horizontal bars. The even-indexed one is raised to the
            // bottom of the opening and the odd-indexed one to its top.
            Brep bfirst=PrivoTo.BK_Base_Classes.SweepSolidAlongRail_Cls.SweepSolid_(ffirst.ToNurbsCurve(),c,bevel); //creates a solido for the typo along usefull values.
            Brep bfirst2 =(bfirst.DuplicateBrep()) as Brep;
            //adds to lists
            puntal.Add(bfirst);
            puntal.Add(bfirst2);

            }

            // bottom and top bars

            Transform first=Transform.Translation(Vector3d.ZAxis*connectionsLength/2);
            // The top bar is lifted by H less half a connection length, so its upper face lines up
            // with the top of the opening.
            Transform fiirst2=Transform.Translation(Vector3d.ZAxis*(railHeight-(silling+2*balusterGap+4*balusterLength+2*panelVOffset+connectionsLength/2)));

            for(int i = 0; i < puntal.Count; i++)
            {
                if(i % 2 == 0)
                {
                    puntal[i].Transform( first);
                }
                 else
                {
                     puntal[i].Transform(fiirst2);
                }
            }

            //outputs
            List<Brep> metalPanel = puntal.Concat(bb).ToList();
            // Panel type 1 outputs the metal bar frame with only its end supports. Every other
            // type outputs the solid panels with all four supports per span.
            rSupports= (panelType == 1) ? horSuppp : Supports;
            rPanel = (panelType == 1) ? metalPanel : HSupprts;
            rMiddleRails=BrepStruct;
            rBase=rBaseplate;
            rBaluster=rBalusters;
            rConnections=rConexions;
            rTopRail=topRailBrep;

        }
        
    }
}
